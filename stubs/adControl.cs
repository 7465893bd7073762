// Stand-in for the ad, offer-wall and sharing service. It shows nothing and awards nothing: it
// keeps what it was last asked and prints each new request.
using System;

public static class adControl
{
	public static string lastRequest;

	private static void ask(string request)
	{
		if (request != lastRequest)
			Console.WriteLine("[ads] " + request);
		lastRequest = request;
	}

	public static void iniAdControl()
	{
		ask("start the service");
	}

	public static void setupAd()
	{
		ask("set up the banner");
	}

	public static void hideAd()
	{
		ask("hide the ad");
	}

	public static void showAd(int kind)
	{
		ask("show ad of kind " + kind);
	}

	// the offer wall's reward would come back through MenuControl.addCoin; this one never pays
	public static void showOffer()
	{
		ask("show the offer wall");
	}

	public static void share()
	{
		ask("share");
	}
}
