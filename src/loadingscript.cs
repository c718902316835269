using UnityEngine;
using System.Collections;

/// <summary>
/// On the loading child (child 1): once it has been shown for a moment, sets "load" to 1 so that
/// the scene script opens the next scene.
/// </summary>
public class loadingscript : MonoBehaviour {
	// Use this for initialization
	IEnumerator Start () {
		yield return new WaitForSeconds (1f);
		PlayerPrefs.SetInt ("load", 1);
	}
}
