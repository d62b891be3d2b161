// Stand-in for the MoPub ads plugin and ad service: the banner is printed, never shown, and the
// host clicks it through MoPubAndroidManager.onAdClicked, the method the ad SDK calls.
using System;

public enum MoPubAdPlacement { BottomCenter }

public static class MoPubAndroid
{
	public static void createBanner(string adUnitId, MoPubAdPlacement position)
	{
		Console.WriteLine("MoPub: banner " + adUnitId + " created at " + position);
	}

	public static void destroyBanner() { Console.WriteLine("MoPub: banner destroyed"); }
}

public static class MoPubAndroidManager
{
	public static event Action onAdClickedEvent;

	public static void onAdClicked()
	{
		Console.WriteLine("MoPub: banner clicked");
		if (onAdClickedEvent != null) onAdClickedEvent();
	}
}
