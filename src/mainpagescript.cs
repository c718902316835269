/*
 * Runs the title screen. Start clears the shared "load" PlayerPrefs flag, keeps background music
 * going and plays a timed intro of tweens, particles and sounds, while Update polls that flag and
 * loads "gardenscene" once it reads 1. play_buton plays effects, shows an interstitial and then
 * enables the second child.
 */
using UnityEngine;
using System.Collections;

public class mainpagescript : MonoBehaviour {
	public GameObject riksha;
	public GameObject play;
	public GameObject  rate;
	public GameObject more;
	public GameObject closed;
	public GameObject title;
	public ParticleSystem nxt_prt;
	public ParticleSystem cmp_prt;
	public AudioSource cmp;
	public AudioSource clk;
	public AudioSource r_snd;
	// Use this for initialization
	IEnumerator Start () {
		// Clearing "load" first stops a 1 left over from elsewhere from making Update leave this
		// scene on its first frame.
		PlayerPrefs.SetInt ("load", 0);
		// Child index 1 stays hidden until play_buton enables it after the interstitial.
		this.gameObject.transform.GetChild (1).gameObject.SetActive (false);
		// The music starts only when it isn't already playing, so coming back here doesn't restart
		// the track.
		if(!GameObject.Find("bg_sound").GetComponent<AudioSource>().isPlaying){
			GameObject.Find("bg_sound").GetComponent<AudioSource>().Play();
		}

		yield return new WaitForSeconds (0.2f);
	
		iTween.MoveTo (title, iTween.Hash("x", -2.35f, "y", 1.28f,"easetype",iTween.EaseType.easeInOutBounce,"time",1.3f));
		iTween.ScaleTo(title,iTween.Hash("scale", new Vector3(1.1f, 0.9f, 1f), "easetype",iTween.EaseType.easeInBounce,"time",0.6f,"looptype",iTween.LoopType.pingPong));
		cmp_prt.Play();
		yield return new WaitForSeconds(1.5f);
		r_snd.Play();
		iTween.MoveTo (riksha, iTween.Hash("x", -0.57f, "y", -1.41f,"easetype",iTween.EaseType.linear,"time",1.6f));
		// closed_work keeps itself going, so `closed` blinks for as long as this component runs.
		StartCoroutine("closed_work");
		// The 1.7 s wait outlasts the 1.6 s rickshaw move, so r_snd stops just after it arrives.
		yield return new WaitForSeconds(1.7f);
		r_snd.Stop();
		iTween.MoveTo (play, iTween.Hash("x", 2.78f, "y", -1.1f,"easetype",iTween.EaseType.easeInBounce,"time",1f));
		iTween.ScaleTo(play,iTween.Hash("scale", new Vector3(1.2f, 1.2f, 1f), "easetype",iTween.EaseType.easeInBounce,"time",0.6f,"looptype",iTween.LoopType.pingPong));
		TeldetixAli.ShowAddBanner (TeldetixAli.TeldetixAdPostion.TopCenter);

	}
	
	// Update is called once per frame
	void Update () {
		// The flag is reset before LoadLevel, so the scene is requested once per set.
		if(PlayerPrefs.GetInt("load")==1){
			PlayerPrefs.SetInt("load",0);
			Application.LoadLevel("gardenscene");
		}
	}

	IEnumerator closed_work() {
		yield return new WaitForSeconds (0.1f);
		closed.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		closed.SetActive (false);
		yield return new WaitForSeconds (0.5f);
		// Starting a fresh copy instead of looping makes each cycle 0.1 + 0.5 + 0.5 = 1.1 s.
		StartCoroutine("closed_work");
	}

	IEnumerator play_buton() {
		clk.Play ();
		yield return new WaitForSeconds (0.1f);
		nxt_prt.Play ();
		cmp.Play ();
		yield return new WaitForSeconds (1.5f);
		TeldetixAli.ShowInterstitial ();
		this.gameObject.transform.GetChild (1).gameObject.SetActive (true);
	}

	public void rate_buton(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.sampleco.squeezer");
	}

	public void more_buton(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=SampleStudio");
	}
}
