// Stand-in for the Appodeal ads SDK: ad types load at once on initialize, a banner shows at the top
// or bottom, and the stand-in's viewer closes an interstitial at once. Shows and hides are logged.
using AppodealAds.Unity.Common;
using UnityEngine;

namespace AppodealAds.Unity.Common
{
    public interface IBannerAdListener
    {
        void onBannerLoaded(bool isPrecache);
        void onBannerFailedToLoad();
        void onBannerShown();
        void onBannerClicked();
        void onBannerExpired();
    }

    public interface IInterstitialAdListener
    {
        void onInterstitialLoaded(bool isPrecache);
        void onInterstitialFailedToLoad();
        void onInterstitialShown();
        void onInterstitialClosed();
        void onInterstitialClicked();
        void onInterstitialExpired();
    }

    public interface IMrecAdListener
    {
        void onMrecLoaded(bool isPrecache);
        void onMrecFailedToLoad();
        void onMrecShown();
        void onMrecClicked();
        void onMrecExpired();
    }
}

namespace AppodealAds.Unity.Api
{
    public static class Appodeal
    {
        public const int INTERSTITIAL = 0x1, BANNER = 0x4, BANNER_BOTTOM = 0x8, BANNER_TOP = 0x10, MREC = 0x20;

        private static int loaded;
        private static IBannerAdListener bannerListener;
        private static IInterstitialAdListener interstitialListener;
        private static IMrecAdListener mrecListener;

        public static void setBannerCallbacks(IBannerAdListener listener) => bannerListener = listener;

        public static void setInterstitialCallbacks(IInterstitialAdListener listener) => interstitialListener = listener;

        public static void setMrecCallbacks(IMrecAdListener listener) => mrecListener = listener;

        public static void initialize(string appKey, int adTypes)
        {
            loaded |= adTypes;
            if (isLoaded(BANNER))
            {
                bannerListener?.onBannerLoaded(false);
            }
            if (isLoaded(INTERSTITIAL))
            {
                interstitialListener?.onInterstitialLoaded(false);
            }
            if (isLoaded(MREC))
            {
                mrecListener?.onMrecLoaded(false);
            }
        }

        public static bool isLoaded(int adTypes) => (loaded & adTypes) != 0;

        public static bool show(int adTypes)
        {
            if ((adTypes & INTERSTITIAL) != 0 && isLoaded(INTERSTITIAL))
            {
                loaded &= ~INTERSTITIAL;
                Debug.Log("Appodeal: interstitial shown");
                interstitialListener?.onInterstitialShown();
                Debug.Log("Appodeal: interstitial closed");
                interstitialListener?.onInterstitialClosed();
                loaded |= INTERSTITIAL;
                interstitialListener?.onInterstitialLoaded(false);
                return true;
            }
            if ((adTypes & (BANNER_TOP | BANNER_BOTTOM)) == 0 || !isLoaded(BANNER))
            {
                return false;
            }
            Debug.Log("Appodeal: banner shown at the " + ((adTypes & BANNER_TOP) != 0 ? "top" : "bottom"));
            bannerListener?.onBannerShown();
            return true;
        }

        public static void hide(int adTypes) => Debug.Log("Appodeal: hidden " + adTypes);
    }
}
