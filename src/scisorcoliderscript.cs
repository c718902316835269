/*
 * Counts fruit that touches the scissor and drives the level's stages. When a collider enters,
 * OnTriggerEnter runs as a coroutine. After 0.1 s, if this object is the scissor and the other is
 * a live fruit, the fruit tweens onto the rikshaw, is parented to it, loses its BoxCollider and
 * raises the shared GameManager.Instance.fruit_count. Reaching 7, 8, 15, 22 or 29 plays a stage
 * change that lowers the scissor, slides bg_obj to a new local x, spins the four tyres and raises
 * the scissor again. Reaching 36 drives the rikshaw away and brings in "next".
 */
using UnityEngine;
using System.Collections;

public class scisorcoliderscript : MonoBehaviour {
	public AudioSource scisor;
	public AudioSource r_snd;
	public AudioSource cmp;
	public AudioSource scmp;
	public AudioSource drop;
	public AudioSource fclk;
	public ParticleSystem cmp_prt;
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Unity runs an IEnumerator OnTriggerEnter as a coroutine, so the waits below delay only this
	/// contact. Each new contact starts its own copy, and copies can overlap while a stage change
	/// is still playing.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider col) {

		// The tag and enabled checks run after this wait, not at the moment of contact.
		yield return new WaitForSeconds (0.1f);
		// Acts only when this object has scisor_tag and the other collider has fruit_tag and is still
		// enabled: a fruit that left and came back within the wait has been counted already.
		if (this.gameObject.transform.tag == "scisor_tag")
		{
			Debug.Log ("fruitsss");
			if(col.gameObject.tag == "fruit_tag" && col.enabled){
				Debug.Log ("moveee");
				GameObject.Find("hand").transform.position = new Vector2(-12f,0.7f);
				// The target is random within x -3.12 to -0.67 and y -2.18 to -1.18, so each fruit
				// lands at its own spot in that box.
				iTween.MoveTo(col.gameObject,iTween.Hash("position",new Vector3(Random.Range(-3.12f,-0.67f),Random.Range(-2.18f,-1.18f),0f),"easetype",iTween.EaseType.easeInOutBack,"time",1f));
				fclk.Play();
				// With its BoxCollider off, the fruit can't enter the trigger again and be counted
				// a second time.
				col.gameObject.GetComponent<BoxCollider>().enabled = false;
				// Parenting to "rikshaw" makes the fruit follow when the rikshaw drives off at
				// count 36.
				col.gameObject.transform.parent = GameObject.Find("rikshaw").transform; 
				Debug.Log(GameManager.Instance.fruit_count);       
				// The count lives on GameManager.Instance and grows with every accepted contact.
				// Each test below reads the value just after this increment, so the seventh fruit
				// sees 7.
				GameManager.Instance.fruit_count++;
				// Only exact matches act, so each stage plays once; counts in between, such as 1–6
				// or 9–14, do nothing more.
				if( GameManager.Instance.fruit_count ==7)
				{
					cmp_prt.Play ();
					cmp.Play ();
					yield return new WaitForSeconds (0.7f);
					GameObject.Find ("nice_work").GetComponent<AudioSource> ().Play ();
					GameObject.Find ("scisor").GetComponent<AudioSource> ().Stop ();
					// "islocal" makes these coordinates relative to the parent. The scissor drops
					// to y -5.26 here and returns to y -2.11 at the end of the branch.
					iTween.MoveTo (GameObject.Find ("scissor"), iTween.Hash ("x", -3.95f, "y", -5.26f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1f, "islocal", true));
					yield return new WaitForSeconds (0.8f);
					// bg_obj's local x per stage: 0.5 at 7, -7.69 at 8, -14.39 at 15, -21.02 at 22
					// and -25.95 at 29, each reached over 1.5 s.
					iTween.MoveTo (GameObject.Find ("bg_obj"), iTween.Hash ("x", 0.5f, "easetype", iTween.EaseType.linear, "time", 1.5f, "islocal", true));
					for (int i=1; i<=4; i++) {
						r_snd.Play ();
						// The same r_snd is played once per tyre. tyr1 to tyr4 rock by 90° at
						// 200°/s, about 0.45 s per sweep, in ping-pong until they are stopped 1.7
						// s later.
						iTween.RotateBy (GameObject.Find ("tyr" + i), iTween.Hash ("z", 90f, "speed", 200f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
					}
					yield return new WaitForSeconds (1.7f);
					for (int i=1; i<=4; i++) {
						iTween.Stop (GameObject.Find ("tyr" + i));
						r_snd.Stop ();
					}
					yield return new WaitForSeconds (1.2f);
					// Here the scissor comes back to x -2.63; later stages use -3.96 or -4.05.
					iTween.MoveTo (GameObject.Find ("scissor"), iTween.Hash ("x", -2.63f, "y", -2.11f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1f, "islocal", true));

				}
				else if(GameManager.Instance.fruit_count==8)
				{
					cmp_prt.Play ();
					cmp.Play ();
					yield return new WaitForSeconds (0.7f);
					iTween.MoveTo (GameObject.Find ("scissor"), iTween.Hash ("x", -3.95f, "y", -5.26f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1f, "islocal", true));
					yield return new WaitForSeconds (0.8f);
					iTween.MoveTo (GameObject.Find ("bg_obj"), iTween.Hash ("x", -7.69f, "easetype", iTween.EaseType.linear, "time", 1.5f, "islocal", true));
					for (int i=1; i<=4; i++) {
						r_snd.Play ();
						iTween.RotateBy (GameObject.Find ("tyr" + i), iTween.Hash ("z", 90f, "speed", 200f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
					}
					yield return new WaitForSeconds (1.7f);
					for (int i=1; i<=4; i++) {
						r_snd.Stop ();
						iTween.Stop (GameObject.Find ("tyr" + i));
					}
					yield return new WaitForSeconds (1.2f);
					iTween.MoveTo (GameObject.Find ("scissor"), iTween.Hash ("x", -3.96f, "y", -2.11f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1f, "islocal", true));
				}
				else if(GameManager.Instance.fruit_count==15)
				{
					cmp_prt.Play ();
					cmp.Play ();
					yield return new WaitForSeconds (0.7f);
					// At 15 the "amazing" clip plays before the scissor drops.
					GameObject.Find ("amazing").GetComponent<AudioSource>().Play();
					iTween.MoveTo (GameObject.Find ("scissor"), iTween.Hash ("x", -3.95f, "y", -5.26f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1f, "islocal", true));
					yield return new WaitForSeconds (0.8f);
					iTween.MoveTo (GameObject.Find ("bg_obj"), iTween.Hash ("x", -14.39f, "easetype", iTween.EaseType.linear, "time", 1.5f, "islocal", true));
				
					for (int i=1; i<=4; i++) {
						r_snd.Play ();
						iTween.RotateBy (GameObject.Find ("tyr" + i), iTween.Hash ("z", 90f, "speed", 200f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
					}
					yield return new WaitForSeconds (1.7f);
					for (int i=1; i<=4; i++) {
						r_snd.Stop ();
						iTween.Stop (GameObject.Find ("tyr" + i));
					}
					yield return new WaitForSeconds (1.2f);
					iTween.MoveTo (GameObject.Find ("scissor"), iTween.Hash ("x", -4.05, "y", -2.11f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1f, "islocal", true));
		
				}
				else if(GameManager.Instance.fruit_count==22)
				{
					cmp_prt.Play ();
					cmp.Play ();
					yield return new WaitForSeconds (0.7f);
					iTween.MoveTo (GameObject.Find ("scissor"), iTween.Hash ("x", -3.95f, "y", -5.26f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1f, "islocal", true));
					yield return new WaitForSeconds (0.8f);
					iTween.MoveTo (GameObject.Find ("bg_obj"), iTween.Hash ("x", -21.02f, "easetype", iTween.EaseType.linear, "time", 1.5f, "islocal", true));
					for (int i=1; i<=4; i++) {
						r_snd.Play ();
						iTween.RotateBy (GameObject.Find ("tyr" + i), iTween.Hash ("z", 90f, "speed", 200f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
					}
					yield return new WaitForSeconds (1.7f);
					for (int i=1; i<=4; i++) {
						iTween.Stop (GameObject.Find ("tyr" + i));
						r_snd.Stop ();
					}
					yield return new WaitForSeconds (1.2f);
					iTween.MoveTo (GameObject.Find ("scissor"), iTween.Hash ("x", -4.05, "y", -2.11f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1f, "islocal", true));
				}
				
				else if(GameManager.Instance.fruit_count==29)
				{
					cmp_prt.Play ();
					cmp.Play ();
					Debug.Log("movelastbg");
						yield return new WaitForSeconds (0.7f);
						iTween.MoveTo (GameObject.Find ("scissor"), iTween.Hash ("x", -3.95f, "y", -5.26f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1f, "islocal", true));
						yield return new WaitForSeconds (0.8f);
							// The last bg_obj stop, -25.95, is a smaller step from -21.02 than the
							// earlier ones.
							iTween.MoveTo (GameObject.Find ("bg_obj"), iTween.Hash ("x", -25.95f, "easetype", iTween.EaseType.linear, "time", 1.5f, "islocal", true));
								for (int i=1; i<=4; i++) {
									r_snd.Play ();
							iTween.RotateBy (GameObject.Find ("tyr" + i), iTween.Hash ("z", 90f, "speed", 200f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
								}
					yield return new WaitForSeconds (1.7f);
						for (int i=1; i<=4; i++) {
							r_snd.Stop ();
					         iTween.Stop (GameObject.Find ("tyr" + i));

						}
					yield return new WaitForSeconds (1.2f);
					iTween.MoveTo (GameObject.Find ("scissor"), iTween.Hash ("x", -4.05, "y", -2.11f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1f, "islocal", true));
				}
				else if(GameManager.Instance.fruit_count==36)
				{
						cmp_prt.Play ();
						cmp.Play ();
						yield return new WaitForSeconds (0.7f);
						// At the final stage "done_great" plays, and the rikshaw, carrying every
						// parented fruit, moves to world x 10 instead of bg_obj moving.
						GameObject.Find ("done_great").GetComponent<AudioSource>().Play ();
						iTween.MoveTo (GameObject.Find ("scissor"), iTween.Hash ("x", -3.95f, "y", -5.26f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1f,"islocal",true));
			
						yield return new WaitForSeconds (0.8f);
						iTween.MoveTo (GameObject.Find ("rikshaw"), iTween.Hash ("x", 10f, "y", -1.97f, "easetype", iTween.EaseType.linear, "time", 1.5f));
				
						for (int i=1; i<=4; i++) {
							r_snd.Play ();
							iTween.RotateBy (GameObject.Find ("tyr" + i), iTween.Hash ("z", 90f, "speed", 200f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
						}
						yield return new WaitForSeconds (1.7f);
						for (int i=1; i<=4; i++) {
							r_snd.Stop ();
							iTween.Stop (GameObject.Find ("tyr" + i));
						}
						yield return new WaitForSeconds (1f);
						// "next" bounces in, then pulses between its scale and (0.8, 0.6, 0.8)
						// every 0.5 s. No stage follows 36, so any later fruit only raises the
						// count.
						iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",3.3f,"y",-2.3f,"easetype",iTween.EaseType.easeInOutBounce,"time",1f,"islocal",true));
						iTween.ScaleTo(GameObject.Find("next"),iTween.Hash("scale",new Vector3(0.8f,0.6f,0.8f),"looptype",iTween.LoopType.pingPong,"time",0.5f));
				}
			}
		}
	}
}
