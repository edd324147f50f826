/*
 * Drives the ChartboostAd singleton and reads the lines the Java plugin prints. For each ad kind,
 * one test loads an ad that shows at once, loads one hidden and shows it at the default location,
 * and does the same at a named location.
 */
using Xunit;

public class ChartboostAdTests
{
    /// <summary>
    /// The singleton and the plugin's set of loaded ads outlive each test, so an ad loaded hidden
    /// and never shown stays loaded for later tests.
    /// </summary>
    readonly ChartboostAd ads = ChartboostAd.Instance();

    [Fact]
    public void InitReachesThePlugin() =>
        Assert.Contains("init app sig debug True", Output.Of(() => ads.Init("app", "sig", true)));

    [Fact]
    public void InterstitialLoadsAndShows()
    {
        string output = Output.Of(() => {
            ads.LoadInterstitialAd();
            ads.LoadInterstitialAd(true);
            ads.ShowInterstitialAd();
            ads.LoadInterstitialAd("Pause", true);
            ads.ShowInterstitialAd("Pause");
        });
        Assert.Contains("load interstitial at Default: shown", output);
        Assert.Contains("show interstitial at Default: shown", output);
        Assert.Contains("show interstitial at Pause: shown", output);
    }

    [Fact]
    public void MoreAppsLoadsAndShows()
    {
        string output = Output.Of(() => {
            ads.LoadMoreAppsAd();
            ads.LoadMoreAppsAd(true);
            ads.ShowMoreAppsAd();
            ads.LoadMoreAppsAd("Menu", true);
            ads.ShowMoreAppsAd("Menu");
        });
        Assert.Contains("load more apps at Default: shown", output);
        Assert.Contains("show more apps at Default: shown", output);
        Assert.Contains("show more apps at Menu: shown", output);
    }

    [Fact]
    public void RewardedVideoLoadsAndShows()
    {
        string output = Output.Of(() => {
            ads.LoadRewardedVideoAd();
            ads.LoadRewardedVideoAd(true);
            ads.ShowRewardedVideoAd();
            ads.LoadRewardedVideoAd("Life", true);
            ads.ShowRewardedVideoAd("Life");
        });
        Assert.Contains("load rewarded video at Default: shown", output);
        Assert.Contains("show rewarded video at Default: shown", output);
        Assert.Contains("show rewarded video at Life: shown", output);
    }

    [Fact]
    public void ShowWithNothingLoadedSaysSo() =>
        Assert.Contains("show rewarded video at Nowhere: no ad loaded", Output.Of(() => ads.ShowRewardedVideoAd("Nowhere")));
}
