// Stand-ins for the two ad SDKs (LeadBolt and Chartboost): no ad is shown, each only says that one
// was asked for and counts it.
using System;

public static class LeadBoltWrapper {
	public static int asked;
	public static void LoadAlert() {
		asked++;
		Console.WriteLine("ad: LeadBolt alert asked for");
	}
}

namespace ChartboostSDK {
	public enum CBLocation { Default }

	public static class CBExternal {
		public static int asked;
		public static void showInterstitial(CBLocation location) {
			asked++;
			Console.WriteLine("ad: Chartboost interstitial asked for at " + location);
		}
	}
}
