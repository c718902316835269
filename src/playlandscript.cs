/*
 * Scripts a guided ride scene. Start shows a banner, clears GameManager.Instance.play_bol, keeps
 * the single "swing" rocking with swing2_work, and plays an intro in which two children walk in
 * and shrink away, the gates change scale and the ride turns once, ending by placing the "hand"
 * and enabling btn1. butons_work, gate4_buton and gate2_butons then form a chain: each switches
 * off one button (btn1, btn2, btn3 in turn) before its first wait and ends by enabling the next.
 * The last step instead enables btn1 again, switches the generator off and brings in "next".
 * next_butons then loads "juicescene".
 */
using UnityEngine;
using System.Collections;

public class playlandscript : MonoBehaviour {
	public GameObject ch1;
	public GameObject ch2;
	public GameObject b_ch1;
	public GameObject b_ch2;
	public GameObject s_ch1;
	public GameObject s_ch2;
	public GameObject gate1;
	public GameObject gate2;
	public GameObject btn1;
	public GameObject on;
	public GameObject off;
	public GameObject btn2;
	public GameObject btn3;
	public ParticleSystem s_cmp;
	public ParticleSystem s2_cmp;
	public ParticleSystem f_cmp;
	public ParticleSystem f2_cmp;
	public ParticleSystem cmp_prt;
	public ParticleSystem btn_prt;
	public ParticleSystem nxt_prt;
	public AudioSource genrator;
	public AudioSource swing_s;
	public AudioSource child_s;
	public AudioSource cmp;
	public AudioSource scmp;
	public AudioSource clk;
	// Use this for initialization
	IEnumerator Start () {
		TeldetixAli.ShowAddBanner (TeldetixAli.TeldetixAdPostion.BottomCenter);
		// play_bol stays false for the whole scene and is set to true by next_butons.
		GameManager.Instance.play_bol = false;
		// swing2_work drives the object named "swing", separate from swing1 to swing4, and
		// restarts itself without end.
		StartCoroutine ("swing2_work");
		yield return new WaitForSeconds (0.3f);
		child_s.Play();
		iTween.MoveTo (ch1, iTween.Hash ("x", -1.92f, "y", -2.24f, "easetype", iTween.EaseType.linear, "time", 1.5f));
		yield return new WaitForSeconds (1.6f);
		// After the 1.5 s walk, covered by the 1.6 s wait, ch1 is swapped for b_ch1, which then
		// shrinks to zero scale over 1.5 s.
		ch1.SetActive (false);
		b_ch1.SetActive (true);
		child_s.Stop();
		yield return new WaitForSeconds (0.3f);
		iTween.ScaleTo (b_ch1, iTween.Hash ("scale", new Vector3(0f,0f,1f),"easetype", iTween.EaseType.linear,"time",1.5f));

	
		yield return new WaitForSeconds (1.6f);
		iTween.ScaleTo (gate1, iTween.Hash ("scale", new Vector3(1.5f,1.5f,1f),"easetype", iTween.EaseType.linear,"time",0.7f));
	s_cmp.Play ();
		cmp.Play ();
		yield return new WaitForSeconds (0.8f);
	
		// With no looptype the round turns once: 45° at 80°/s takes about 0.56 s, well inside the
		// 1.2 s wait before iTween.Stop.
		iTween.RotateBy(GameObject.Find("round"),iTween.Hash("z", -45f,"speed",80f,"easetype",iTween.EaseType.linear));
		// swing_s.Play is called on each of the four passes; each swing rocks to z -10 and back in
		// ping-pong until it is sent to 0 below.
		for (int i=1; i<=4; i++) {
			swing_s.Play();
			iTween.RotateTo(GameObject.Find("swing"+i),iTween.Hash("z", -10f,"time",1f,"looptype",iTween.LoopType.pingPong));
		}
		yield return new WaitForSeconds (1.2f);
		swing_s.Stop();
		iTween.Stop(GameObject.Find("round"));
		for (int i=1; i<=4; i++) {
			iTween.RotateTo(GameObject.Find("swing"+i),iTween.Hash("z", 0f,"time",0.4f));
		}
		// An x scale of 0 with y kept at 1.5 flattens gate2 sideways; scaling it back to (1.5,
		// 1.5) after ch2 shrinks restores it.
		iTween.ScaleTo (gate2, iTween.Hash ("scale", new Vector3(0f,1.5f,1f),"easetype", iTween.EaseType.linear,"time",0.7f));
		yield return new WaitForSeconds (0.5f);
		child_s.Play();
		iTween.MoveTo (ch2, iTween.Hash ("x", -1.92f, "y", -2.24f, "easetype", iTween.EaseType.linear, "time", 1.5f));
		yield return new WaitForSeconds (1.6f);
		ch2.SetActive (false);
		b_ch2.SetActive (true);
		child_s.Stop();
		yield return new WaitForSeconds (0.3f);
		iTween.ScaleTo (b_ch2, iTween.Hash ("scale", new Vector3(0f,0f,1f),"easetype", iTween.EaseType.linear,"time",1.5f));
		
		yield return new WaitForSeconds (1.6f);
		iTween.ScaleTo (gate2, iTween.Hash ("scale", new Vector3(1.5f,1.5f,1f),"easetype", iTween.EaseType.linear,"time",0.7f));
		s2_cmp.Play ();
		cmp.Play ();
		yield return new WaitForSeconds (0.6f);

		GameObject.Find ("amazing").GetComponent<AudioSource>().Play ();
		// The hand is placed at (-3.99, -0.28) as btn1 becomes usable; later steps park it at x -8
		// while they run and place it again when they enable the next button.
		GameObject.Find("hand").transform.position = new Vector2(-3.99f,-0.28f);
		// Enabling btn1 here starts the button chain; before this it stays disabled.
		btn1.GetComponent<tk2dButton>().enabled = true;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator swing_work() {
		yield return new WaitForSeconds (0.1f);
		// LoopType.loop keeps the round turning in -45° steps until butons_work calls iTween.Stop
		// 3.5 s after starting this.
		iTween.RotateBy(GameObject.Find("round"),iTween.Hash("z", -45f,"speed",80f,"looptype",iTween.LoopType.loop,"easetype",iTween.EaseType.linear));
		for (int i=1; i<=4; i++) {
			swing_s.Play();
			iTween.RotateTo(GameObject.Find("swing"+i),iTween.Hash("z", -10f,"time",1f,"looptype",iTween.LoopType.pingPong));
		}
	}

	IEnumerator butons_work() {
		yield return new WaitForSeconds (0.1f);
		clk.Play ();
		GameObject.Find("hand").transform.position = new Vector2(-8f,-0.28f);
		// btn1 is switched off before the first wait and stays off until gate2_butons enables it
		// again.
		btn1.GetComponent<tk2dButton> ().enabled = false;
		iTween.MoveTo (btn1, iTween.Hash ("x", -4.177f,"y", -0.933f, "easetype", iTween.EaseType.linear, "time", 0.6f));
		yield return new WaitForSeconds (0.7f);
		// on and off are swapped as a pair; gate2_butons swaps them back and stops genrator.
		on.SetActive (true);
		off.SetActive (false);
		genrator.Play ();
		yield return new WaitForSeconds (0.3f);
		StartCoroutine ("swing_work");
		yield return new WaitForSeconds (3.5f);
		// This stops the looping round from swing_work, and the swings are eased back to 0 over
		// 0.3 s.
		iTween.Stop (GameObject.Find ("round"));
		for(int i=1; i<=4; i++){
			swing_s.Stop();
			iTween.RotateTo (GameObject.Find ("swing" + i), iTween.Hash ("z", 0f, "time", 0.3f));
			genrator.Stop ();
		}
		GameObject.Find ("hand").transform.position = new Vector2(-1.4f,-0.52f);
		btn2.GetComponent<tk2dButton> ().enabled = true;
	}
	IEnumerator gate4_buton() {
		clk.Play ();
		GameObject.Find("hand").transform.position = new Vector2(-8f,-0.52f);
		btn2.GetComponent<tk2dButton> ().enabled = false;
		// gate1 is flattened over 0.4 s; after 1 s, s_ch1 shows for 0.5 s before ch1 comes back
		// where its intro walk ended.
		iTween.ScaleTo (gate1, iTween.Hash("scale", new Vector3(0f,1.5f,1f),"easetype", iTween.EaseType.linear,"time",0.4f));
		yield return new WaitForSeconds (1f);
		s_ch1.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		s_ch1.SetActive (false);
		ch1.SetActive (true);
		f_cmp.Play ();
		cmp.Play ();
		yield return new WaitForSeconds (1.3f);
		// ch1 walks to x 8 over 2 s, and the ride turns once 0.8 s into that walk.
		iTween.MoveTo (ch1, iTween.Hash ("x", 8f, "y", -2.24f, "easetype", iTween.EaseType.linear, "time", 2f));
		yield return new WaitForSeconds (0.8f);
		iTween.RotateBy(GameObject.Find("round"),iTween.Hash("z", -45f,"speed",80f,"easetype",iTween.EaseType.linear));
		for (int i=1; i<=4; i++) {
			iTween.RotateTo(GameObject.Find("swing"+i),iTween.Hash("z", -10f,"time",1f,"looptype",iTween.LoopType.pingPong));
		}
		yield return new WaitForSeconds (1.2f);
		iTween.Stop(GameObject.Find("round"));
		for (int i=1; i<=4; i++) {
			iTween.RotateTo(GameObject.Find("swing"+i),iTween.Hash("z", 0f,"time",0.4f));
		}
		GameObject.Find("hand").transform.position = new Vector2(-1.4f,-0.52f);
		btn3.GetComponent<tk2dButton> ().enabled = true;
	}

	IEnumerator gate2_butons() {
		clk.Play ();
		GameObject.Find("hand").transform.position = new Vector2(-8f,-0.52f);
		// btn3 is disabled while this runs and no gate button is enabled again; the flow ends by
		// bringing in "next".
		btn3.GetComponent<tk2dButton> ().enabled = false;
		iTween.ScaleTo (gate2, iTween.Hash("scale", new Vector3(0f,1.5f,1f),"easetype", iTween.EaseType.linear,"time",0.4f));
		yield return new WaitForSeconds (1f);
		s_ch2.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		s_ch2.SetActive (false);
		ch2.SetActive (true);
		f2_cmp.Play ();
		cmp.Play ();
		yield return new WaitForSeconds (1.3f);
		iTween.MoveTo (ch2, iTween.Hash ("x", 8f, "y", -2.24f, "easetype", iTween.EaseType.linear, "time", 2f));
		yield return new WaitForSeconds (1f);
		// btn1 comes back at (-4.38, -0.88), next to the (-4.177, -0.933) that butons_work moved
		// it to.
		btn1.GetComponent<tk2dButton>().enabled = true;
		iTween.MoveTo (btn1, iTween.Hash ("x", -4.38f,"y", -0.88f, "easetype", iTween.EaseType.linear, "time", 0.6f));
		GameObject.Find ("good").GetComponent<AudioSource>().Play ();
		yield return new WaitForSeconds (0.7f);
		on.SetActive (false);
		off.SetActive (true);
		genrator.Stop ();
		cmp_prt.Play ();
		cmp.Play ();
		// Moving "next" in ends the chain; no gate button is enabled after this.
		iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("x", 3.9f, "y",-2.61f, "easetype", iTween.EaseType.linear, "time", 0.6f));
	}

	IEnumerator next_butons() {
		clk.Play ();
		yield return new WaitForSeconds (0.2f);
		nxt_prt.Play ();
		scmp.Play ();
		yield return new WaitForSeconds (1.5f);
		Application.LoadLevel ("juicescene");
		// play_bol, cleared in Start, is set back to true once "juicescene" has been requested.
		GameManager.Instance.play_bol = true;
	}


	IEnumerator swing2_work() {
	yield return new WaitForSeconds (0.1f);
	// Each tween lasts 0.7 s, but the next one starts after 0.6 s, so the swing goes from -26 to
	// 20 and back in a cycle of about 1.3 s, counting the 0.1 s wait.
	iTween.RotateTo(GameObject.Find("swing"),iTween.Hash("z", -26f,"time",0.7f,"easetype",iTween.EaseType.linear));
	yield return new WaitForSeconds (0.6f);
	iTween.RotateTo(GameObject.Find("swing"),iTween.Hash("z", 20f,"time",0.7f,"easetype",iTween.EaseType.linear));
	yield return new WaitForSeconds (0.6f);
	StartCoroutine ("swing2_work");
}
}
