using UnityEngine;

/// <summary>
/// Resets "load", shows child 1, and opens the main scene once "load" reads 1.
/// </summary>
public class splashscript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt ("load", 0);
		this.gameObject.transform.GetChild (1).gameObject.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
		if(PlayerPrefs.GetInt("load")==1){
			PlayerPrefs.SetInt("load",0);
			Application.LoadLevel("mainscene");
		}
	}
}
