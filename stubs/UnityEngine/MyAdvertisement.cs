// Stand-in for the ad and account service: the account's e-mail is the EMAIL environment variable, null when unset.
public static class MyAdvertisement {
	public static string GetNameEmail () {
		return System.Environment.GetEnvironmentVariable ("EMAIL");
	}
}
