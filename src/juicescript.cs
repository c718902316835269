using UnityEngine;

/// <summary>
/// Juice scene: holds the home control, shown once the first glass is placed.
/// </summary>
public class juicescript : MonoBehaviour {
	public GameObject home;
}
