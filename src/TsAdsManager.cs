/*
 * Copies the inspector ad IDs into static fields and starts banner and ad setup once per app run,
 * however many copies of this component start in later scenes. Its static show, hide and link
 * methods can be called from any script without a reference to a component.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class TsAdsManager : MonoBehaviour
{
    [Header("Google Ad Id's")]
    public string PSUnityID = string.Empty;
    [Space(20)]
    public string GooglePackage = string.Empty;

    [Header("Apple Ad Id's")]
    public string APUnityID = string.Empty;
    static string AndroidUnityIDLoc;
    static string IOSUnityIDLoc;
    static string GooglePackageLoc;
    public static bool FirstTimeFlag;

    public static BannerView banner;

    public static InterstitialAd interstitial;

    void Start()
    {
        // FirstTimeFlag is static and never cleared, so only the first Start copies the IDs.
        if (!FirstTimeFlag)
        {
            FirstTimeFlag = true;
            AndroidUnityIDLoc = PSUnityID;
            GooglePackageLoc = GooglePackage;
            ShowBannerFirstTime();
            InitializeUnityAds();
        }
    }
    public void InitializeUnityAds()
    {
    }
    public static void ShowUnityAd()
    {
    }
    public static void ShowBannerFirstTime()
    {
    }
    public static void ShowAdmobInterstitial()
    {
    }
    public static void ShowBanner()
    {
    }
    public static void HideBanner()
    {
    }
    public static void ShowFb()
    {
    }
    public static void RateUs()
    {
    }
    public static void LoadMoreFun()
    {
    }
}
