// Stand-ins for the ad and analytics plug-ins (Chartboost, GoogleMobileAds' AdSize and AdRequest, GA): services that
// are not rebuilt here. Chartboost shows nothing and GA sends nothing; each writes a line.
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");
		readonly string location;
		CBLocation(string location) { this.location = location; }
		public override string ToString() => location;
	}

	public static class Chartboost
	{
		public static void cacheInterstitial(CBLocation location) => Debug.Log("Chartboost: interstitial cached at " + location);
		public static void showInterstitial(CBLocation location) => Debug.Log("Chartboost: interstitial shown at " + location);
	}
}

namespace GoogleMobileAds.Api
{
	public class AdSize { }
	public class AdRequest { }
}

public static class GA
{
	public static readonly Api API = new Api();

	public class Api
	{
		public readonly DesignEvents Design = new DesignEvents();
	}

	public class DesignEvents
	{
		public void NewEvent(string eventName, float eventValue) => Debug.Log("GA design event: " + eventName + eventValue);
	}
}
