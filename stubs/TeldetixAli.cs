// Stand-in for the TeldetixAli ad service: shows no ad, only prints what it would show.
using UnityEngine;

public static class TeldetixAli {
	public enum TeldetixAdPostion { TopCenter, BottomCenter }

	public static void ShowAddBanner (TeldetixAdPostion position) { Engine.Log ("ad: banner at " + position); }

	public static void ShowInterstitial () { Engine.Log ("ad: interstitial"); }
}
