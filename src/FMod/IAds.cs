using System;

namespace FMod
{
    public enum BannerAdsPosition
    {
        Top,
        Bottom
    }

    public interface IBannerAds
    {
        string AdId { get; }

        void Init();

        void Show(BannerAdsPosition position);

        void Hide();
    }

    public interface IInterstitialAds
    {
        bool IsAvailable { get; }

        string AdId { get; }

        void Init();

        void Show(Action onClosedCallback);
    }
}
