using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using UnityEngine;

namespace FMod
{
    public class AppodealInterstitial : MonoBehaviour, IInterstitialAdListener, IInterstitialAds
    {
        public bool IsAvailable
        {
            get { return Appodeal.isLoaded(Appodeal.INTERSTITIAL); }
        }

        public string AdId
        {
            get { return "AppodealInter"; }
        }

        public void Init()
        {
            Appodeal.setInterstitialCallbacks(this);
        }

        /// <summary>
        /// IsAvailable is not checked here, so callers can check it first.
        /// </summary>
        public void Show(System.Action onClosedCallback)
        {
            // Only the latest callback is kept. A second Show before the close replaces the first
            // caller's callback.
            this.onClosedCallback = onClosedCallback;
            Appodeal.show(Appodeal.INTERSTITIAL);
        }


        #region InterstitialAdsListener

        // Called when interstitial is loaded.
        public void onInterstitialLoaded(bool isPrecache)
        {
        }

        // Called when interstitial failed to load.
        public void onInterstitialFailedToLoad()
        {
        }

        // Called when interstitial is shown.
        public void onInterstitialShown()
        {
        }

        // Called when interstitial is closed.
        public void onInterstitialClosed()
        {
            // The stored callback stays set after it runs, so any later close event calls it
            // again.
            if (onClosedCallback != null)
                onClosedCallback();
        }

        // Called when interstitial is clicked.
        public void onInterstitialClicked()
        {
        }

        // Called when interstitial is expired.
        public void onInterstitialExpired()
        {
        }

        #endregion

        private System.Action onClosedCallback;
    }
}
