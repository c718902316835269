using UnityEngine;

/// <summary>
/// Cow farm scene: holds the completion particles and sound that the last pipe plays.
/// </summary>
public class cowfarmscript : MonoBehaviour {
	public ParticleSystem cmp_prt;
	public AudioSource cmp;
}
