// Stand-in for the ad plug-in (AdMobAndroid, AdMobAndroidAd). No ad service is rebuilt: it only keeps
// the banner's state (created where, shown or hidden, destroyed) so the player can show it.
public enum AdMobAndroidAd
{
	phone320x50,
	tablet728x90
}

public static class AdMobAndroid
{
	public static bool Created;
	public static bool Shown;
	public static AdMobAndroidAd Type;
	public static float X;
	public static float Y;

	public static void init(string lPublisherId)
	{
	}

	public static void setTestDevices(string[] lDevices)
	{
	}

	public static float getScreenDensity()
	{
		return 1;
	}

	public static void createBanner(AdMobAndroidAd lType, float lX, float lY)
	{
		Created = true;
		Type = lType;
		X = lX;
		Y = lY;
	}

	public static void hideBanner(bool lHide)
	{
		Shown = Created && !lHide;
	}

	public static void destroyBanner()
	{
		Created = false;
		Shown = false;
	}

	public static void refreshAd()
	{
	}

	public static string State
	{
		get { return Created ? (Shown ? "shown" : "hidden") + " " + Type + " at (" + X + ", " + Y + ")" : "none"; }
	}
}
