// A plain stand-in for the ConsoliAds ad SDK, which is not rebuilt here: it shows no ad and prints
// one line for each call; the host sets the store addresses.
using System;

public class ConsoliAds
{
	static ConsoliAds instance;

	public string rateUsURL, moreFunURL;

	public static ConsoliAds Instance { get { return instance ?? (instance = new ConsoliAds()); } }

	public void ShowBanner(int sceneIndex) { Console.WriteLine("ConsoliAds ShowBanner " + sceneIndex); }
	public void HideBanner() { Console.WriteLine("ConsoliAds HideBanner"); }
	public void ShowInterstitial(int sceneIndex) { Console.WriteLine("ConsoliAds ShowInterstitial " + sceneIndex); }
	public string RateUsURL() { return rateUsURL; }
	public string MoreFunURL() { return moreFunURL; }
}

namespace ConsoliDLL
{
	/// <summary>Holds the namespace that TruckDetection imports; nothing of it is used.</summary>
	internal static class Namespace { }
}
