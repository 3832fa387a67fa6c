// Stand-in for the Chartboost ad SDK: no ad is shown; asking for an interstitial prints one line naming the
// location.
using System;

namespace ChartboostSDK {

	public class CBLocation {
		public static CBLocation Default = new CBLocation("Default");

		string name;

		CBLocation(string name) {
			this.name = name;
		}

		public override string ToString() {
			return name;
		}
	}

	public class Chartboost {
		public static void showInterstitial(CBLocation location) {
			Console.WriteLine("ad: interstitial asked for at " + location);
		}
	}
}
