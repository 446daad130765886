/*
 * Bridges the game's banner interface to the Appodeal SDK and waits to display a banner until the
 * SDK reports one is loaded. Init registers this object as the banner listener, which is needed
 * for onBannerLoaded to arrive. Show stores the requested position and sets a showing flag, then
 * returns early if nothing has loaded yet. When onBannerLoaded sets isLoaded, it replays Show with
 * the stored position. Hide clears the flag, so a banner that loads afterwards is not shown.
 */
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using UnityEngine;

namespace FMod
{
    public class AppodealBanner : MonoBehaviour, IBannerAdListener, IBannerAds
    {
        private const float RefreshInterval = 10;

        private bool showing;
        private BannerAdsPosition position;

        public string AdId
        {
            get { return "AppodealBanner"; }
        }

        public void Init()
        {
            Appodeal.setBannerCallbacks(this);
        }

        public void Show(BannerAdsPosition position)
        {
            this.position = position;
            showing = true;
            if (!isLoaded) return;
            var yAxisPositionCode = 0;
            switch (position)
            {
                case BannerAdsPosition.Top:
                    yAxisPositionCode = Appodeal.BANNER_TOP;
                    break;
                case BannerAdsPosition.Bottom:
                    yAxisPositionCode = Appodeal.BANNER_BOTTOM;
                    break;
                default:
                    throw new System.NotImplementedException();
            }
            Appodeal.show(yAxisPositionCode);
        }

        public void Hide()
        {
            showing = false;
            Appodeal.hide(Appodeal.BANNER);
        }

        private bool isLoaded;

        #region BannerAdsListener

        public void onBannerLoaded(bool isPrecache)
        {
            // isLoaded is only ever set to true here, so after the first load every Show call
            // displays the banner at once.
            isLoaded = true;
            if (showing)
            {
                Show(position);
            }
        }

        // Called when banner failed to load.
        public void onBannerFailedToLoad()
        {
        }

        // Called when banner is shown.
        public void onBannerShown()
        {
        }

        // Called when banner is clicked.
        public void onBannerClicked()
        {
        }

        // Called when banner is expired.
        public void onBannerExpired()
        {
        }

        #endregion
    }
}
