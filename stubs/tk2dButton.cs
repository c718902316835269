// Stand-in for 2D Toolkit's button (tk2dButton), written from its callers in src/: while enabled,
// a click inside its own BoxCollider sends messageName to targetObject.
using UnityEngine;

public class tk2dButton : MonoBehaviour {
	public GameObject targetObject;
	public string messageName;

	void Update () {
		if (Input.GetMouseButtonDown (0) && targetObject != null && GetComponent<BoxCollider> ().Contains (Camera.main.ScreenToWorldPoint (Input.mousePosition))) {
			targetObject.SendMessage (messageName);
		}
	}
}
