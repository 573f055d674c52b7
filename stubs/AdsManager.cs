// Stand-in for the ad networks (banners, smart banner, interstitials, native ads):
// prints each ad it shows or hides and keeps the set of ads on screen.
using System.Collections.Generic;
using UnityEngine;

public class AdsManager
{
	internal static AdsManager instance;
	public static AdsManager Instance { get { return instance ??= new AdsManager (); } }
	public HashSet<string> showing = new HashSet<string> ();

	void Show (string ad) { showing.Add (ad); Engine.Print ("ads", "show " + ad); }
	void Hide (string ad) { showing.Remove (ad); Engine.Print ("ads", "hide " + ad); }

	public void hideBanner () { Hide ("banner"); }
	public void HideAdmobInterstitial () { Hide ("interstitial"); }
	public void showSmartBanner () { Show ("smart banner"); }
	public void hideSmartBanner () { Hide ("smart banner"); }
	public void showUnityHeyzap () { Show ("heyzap"); }
	public void showNativeAds (string size) { Show ("native " + size); }
	public void hideLargeNativeAd () { Hide ("native large"); }
}
