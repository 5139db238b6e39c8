// Plain stand-in for the ad service: nothing is shown or opened; each call prints one line.
public static class TsAdsManager {

	public static void ShowChartboost () {
		System.Console.WriteLine ("TsAdsManager: ad shown");
	}

	public static void RateUs () {
		System.Console.WriteLine ("TsAdsManager: rating asked");
	}
}
