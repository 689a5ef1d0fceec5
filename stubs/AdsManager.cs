// Stand-in for the ad service, which is not rebuilt here: it shows no ad, and a line says which it
// would show or hide.
using System;

public class AdsManager
{
	static AdsManager shared = new AdsManager ();

	public static AdsManager SharedObject ()
	{
		return shared;
	}

	public void ShowBanner ()
	{
		Console.WriteLine ("ad: banner shown");
	}

	public void HideBanner ()
	{
		Console.WriteLine ("ad: banner hidden");
	}

	public void ShowAdmobInterstitial ()
	{
		Console.WriteLine ("ad: interstitial shown");
	}
}
