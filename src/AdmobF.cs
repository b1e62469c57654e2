/*
 * Wraps the AdMob Android plugin as static calls that start it, place one banner, and show, hide,
 * destroy or refresh it. Admob_init must run first, because it stores the screen density that
 * Admob_createBanner uses to turn banner sizes into pixel offsets.
 */
using UnityEngine;

[System.Serializable]
public class AdmobF : MonoBehaviour
{
    /// <summary>
    /// Screen density read by Admob_init; it stays 0 until then, which drops the density offsets
    /// from banner placement.
    /// </summary>
    public static float lDensity;

    public static void Admob_init()
    {
        var lTestDevices = new string[] { SystemInfo.deviceUniqueIdentifier };
        AdMobAndroid.init("YOUR_ADMOB_PUBLISHER_ID");
        // Only a development build registers this device for test ads; a release build serves real ones.
        if (Debug.isDebugBuild)
            AdMobAndroid.setTestDevices(lTestDevices);
        lDensity = AdMobAndroid.getScreenDensity();
    }

    public static void Admob_createBanner(int lPos)
    {
        // Roughly one call in five moves the position-1 banner to the top. This method sets
        // MenuF.gShowTopAdv but never clears it, so once set it holds for later calls.
        if (Mathf.Floor(Random.value * 5) == 1)
        {
            MenuF.gShowTopAdv = true;
            MenuF.gShowTopInterval = 5000;
        }

        // Screens at least 1024 wide get the 728x90 banner and others get 320x50. Position 1 sits
        // at x 0, at the top when MenuF.gShowTopAdv is set and otherwise one banner height above
        // Screen.height. Position 2 is top-centred, and any other value creates no banner.
        if (Screen.width >= 1024)
        {
            if (lPos == 1)
            {
                if (MenuF.gShowTopAdv)
                    AdMobAndroid.createBanner(AdMobAndroidAd.tablet728x90, 0, 0);
                else
                    AdMobAndroid.createBanner(AdMobAndroidAd.tablet728x90, 0, Screen.height - 90 * lDensity);
            }
            else if (lPos == 2)
            {
                // 364 is half of 728, so subtracting it scaled by density from half the screen
                // width centres the banner.
                AdMobAndroid.createBanner(AdMobAndroidAd.tablet728x90, Screen.width / 2 - 364 * lDensity, 0);
            }
        }
        else
        {
            if (lPos == 1)
            {
                if (MenuF.gShowTopAdv)
                    AdMobAndroid.createBanner(AdMobAndroidAd.phone320x50, 0, 0);
                else
                    AdMobAndroid.createBanner(AdMobAndroidAd.phone320x50, 0, Screen.height - 50 * lDensity);
            }
            else if (lPos == 2)
            {
                AdMobAndroid.createBanner(AdMobAndroidAd.phone320x50, Screen.width / 2 - 160 * lDensity, 0);
            }
        }
    }

    public static void Admob_showBanner()
    {
        AdMobAndroid.hideBanner(false);
    }

    public static void Admob_hideBanner()
    {
        AdMobAndroid.hideBanner(true);
    }

    public static void Admob_destroyBanner()
    {
        AdMobAndroid.destroyBanner();
    }
    public static void Admob_refreshAd()
    {
        AdMobAndroid.refreshAd();
    }
}
