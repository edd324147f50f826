// Stand-in for the Google Mobile Ads plugin (GoogleMobileAds.Api): a banner that prints each call and keeps
// how often it was loaded and whether it is shown. Not the real ad service.
using System;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top, Bottom }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);
        readonly int width, height;

        public AdSize(int width, int height) { this.width = width; this.height = height; }

        public override string ToString() => $"{width}x{height}";
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView
    {
        readonly string adUnitId;
        int loads;
        bool shown;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            Console.WriteLine($"[GoogleMobileAds] BannerView {adUnitId} {adSize} at {position}");
        }

        public void LoadAd(AdRequest request)
        {
            loads++;
            Log("LoadAd");
        }

        public void Show()
        {
            shown = true;
            Log("Show");
        }

        public void Hide()
        {
            shown = false;
            Log("Hide");
        }

        void Log(string call) =>
            Console.WriteLine($"[GoogleMobileAds] {call} {adUnitId}: loaded {loads} times, {(shown ? "shown" : "hidden")}");
    }
}
