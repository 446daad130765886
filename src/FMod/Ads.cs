using AppodealAds.Unity.Api;
using UnityEngine;

namespace FMod
{
    /// <summary>
    /// Starts the Appodeal ads on its GameObject, and shows the banner and interstitials while they
    /// are enabled.
    /// </summary>
    public class Ads : MonoBehaviour
    {
        [SerializeField]
        private string appKey;
        [SerializeField]
        private BannerAdsPosition bannerPosition = BannerAdsPosition.Bottom;

        /***************************************/

        private static Ads instance;
        private static bool enableInterAndBanner;

        private IBannerAds bannerAds;
        private IInterstitialAds interstitialAds;

        /***************************************/

        public static bool EnableInterAndBanner
        {
            get { return enableInterAndBanner; }
            set
            {
                enableInterAndBanner = value;
                if (value)
                {
                    instance.bannerAds.Show(instance.bannerPosition);
                }
                else
                {
                    instance.bannerAds.Hide();
                }
            }
        }

        public void Awake()
        {
            instance = this;

            bannerAds = GetComponent<IBannerAds>();
            interstitialAds = GetComponent<IInterstitialAds>();
            bannerAds.Init();
            interstitialAds.Init();
            GetComponent<AppodealMREC>().Init();

            Appodeal.initialize(appKey, Appodeal.BANNER | Appodeal.INTERSTITIAL | Appodeal.MREC);
        }

        public void ShowInterstitial()
        {
            if (!enableInterAndBanner || !interstitialAds.IsAvailable)
            {
                return;
            }

            ShowingFullAdsTracker tracker = Entry.Instance.showingFullAdsTracker;
            tracker.IsShowingFullAds = true;
            interstitialAds.Show(() => tracker.IsShowingFullAds = false);
        }
    }
}
