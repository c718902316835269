/*
 * When an object tagged as the cutter touches one tagged as a cane, the cane is turned, thrown to
 * a random spot and its box collider is switched off, and a shared count on GameManager.Instance
 * goes up. The fifth cut moves the cutter away, makes cane1 draggable, drives the rikshaw in with
 * its tyres turning, then pulses cane1's scale.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class sugarCoiderscript : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator OnTriggerEnter (Collider col)
	{
		yield return new WaitForSeconds(0.1f);
		if(transform.tag=="cuter_tag" && col.gameObject.tag== "cane_tag"){
			Debug.Log("cutinggg");
			yield return new WaitForSeconds(1);
			// A cane that left and came back within the wait has been counted already.
			if(!col.enabled) yield break;
			iTween.RotateTo(col.gameObject,iTween.Hash("z",-90f,"easetype",iTween.EaseType.linear,"time",1f));
			iTween.MoveTo(col.gameObject,iTween.Hash("position",new Vector3(Random.Range(-3f,-1.2f),Random.Range(-1.78f,-0.47f),0),"easetype",iTween.EaseType.easeInOutBack,"time",1f));
			// If col is this BoxCollider, a later trigger from the same cane stops at the enabled
			// check.
			col.gameObject.GetComponent<BoxCollider>().enabled=false;
			Debug.Log(GameManager.Instance.cane_int);
			GameManager.Instance.cane_int++;
			// Equality fires only on the cut that brings the count to exactly five.
			if(GameManager.Instance.cane_int==5){
				Debug.Log("caness");
				yield return new WaitForSeconds(0.1f);
				iTween.MoveTo(GameObject.Find("cutter"),iTween.Hash("x",-27f,"y",-4.13f,"easetype",iTween.EaseType.easeInOutBounce,"time",0.8f));
				GameObject.Find("cane1").GetComponent<BoxCollider>().enabled=true;
				GameObject.Find("cane1").AddComponent<Drag1>();
				yield return new WaitForSeconds(2);
				iTween.MoveTo(GameObject.Find("rikshaw"),iTween.Hash("x",3.04f,"y",-2.36f,"easetype",iTween.EaseType.linear,"time",1.5f));
				for(int t=1; t<=4; t++){
				iTween.RotateBy(GameObject.Find("tyr"+t),iTween.Hash("z",90f,"speed",200f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
				}
				yield return new WaitForSeconds(1.7f);
				// The tyres spin until the rikshaw arrives after 1.5 seconds and a further 0.2
				// seconds.
				for(int t=1; t<=4; t++){
				iTween.Stop(GameObject.Find("tyr"+t));
				}
				iTween.ScaleTo(GameObject.Find("cane1"),iTween.Hash("scale",new Vector3(1.2f,1.2f,1f),"looptype",iTween.LoopType.pingPong,"time",0.5f));
				
			}
	}
	}
}
