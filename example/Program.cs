// The start: plays the engine's part. It builds one scene of the game's objects, runs its frames, stands
// in for the car code (the game starts, the car crashes and skids), restarts at the saved level given as
// the argument, then calls the ad plugins' jobs with a handler that prints its callbacks.
using System;
using UnityEngine;

// With no argument the level is 0. An argument that is not a whole number makes int.Parse throw
// before anything else runs.
Controller.level = args.Length > 0 ? int.Parse(args[0]) : 0;
ChartboostAd ads = ChartboostAd.Instance();
ads.Init("app-id", "app-signature", true);

new GameObject("Controller").AddComponent<Controller>();
Transform camera = new GameObject("Camera").AddComponent<Camera_Point>().transform;
GameObject car = new GameObject("Car");
car.transform.position = new Vector3(2, 0, 10);
SkidEmitter emitter = car.AddComponent<SkidEmitter>();
emitter.skidMark = new GameObject("SkidMark");
new GameObject("Interstitial").AddComponent<Admob_Load_Interstitial>();
new GameObject("ShowAds").AddComponent<ShowAds>();
new GameObject("Banner").AddComponent<Admob_Banner_Load>().adUnitId = "banner-unit";
new GameObject("BannerShow").AddComponent<Admob_Banner_Show>();
new GameObject("BannerHide").AddComponent<Admob_Banner_Hide>();
new GameObject("BannerRefresh").AddComponent<Admob_Banner_Refresh>();

// Two seconds at the default 1/60 s step are 120 frames. canPlay and crashed are still false, so
// the camera stays at z 0.
Engine.Run(2);
Console.WriteLine($"camera z before the crash: {camera.localPosition.z:F2}");
Controller.canPlay = true;
Engine.Run(2);
// SkidMark is called directly, as the car code would call it on a crash. Its clone is named
// SkidMark(Clone), stands at the car's (2, 0, 10) and is parented to the car.
Controller.crashed = true;
emitter.SkidMark();
GameObject mark = GameObject.Find("SkidMark(Clone)");
Console.WriteLine($"skid mark {mark.name} at {mark.transform.position}, parent {mark.transform.parent.gameObject.name}");
// Three seconds after the crash, the camera has moved back to about z 8.
Engine.Run(3);
Console.WriteLine($"camera z after the crash: {camera.localPosition.z:F2}");
// The run now reaches 32 seconds, past the 30 seconds after which the banner is loaded a second
// time.
Engine.Run(25);
// One second covers the restart's interstitial and its level load. With level 0, the loaded scene
// is Level_01.
new GameObject("Loader").AddComponent<Loading_Restart>();
Engine.Run(1);
Console.WriteLine($"scene loaded: {Application.loadedLevelName}");

// A load without arguments shows its ad at once. A load with true keeps the ad hidden until the
// show that follows it.
ads.LoadInterstitialAd();
ads.LoadInterstitialAd(true);
ads.ShowInterstitialAd();
ads.LoadInterstitialAd("Level Complete", true);
ads.ShowInterstitialAd("Level Complete");
// The show before this one used the ad loaded at Level Complete, so this show finds none and
// prints that no ad is loaded.
ads.ShowInterstitialAd("Level Complete");
ads.LoadMoreAppsAd();
ads.LoadMoreAppsAd(true);
ads.ShowMoreAppsAd();
ads.LoadMoreAppsAd("Home Screen", true);
ads.ShowMoreAppsAd("Home Screen");
ads.LoadRewardedVideoAd();
ads.LoadRewardedVideoAd(true);
ads.ShowRewardedVideoAd();
ads.LoadRewardedVideoAd("Extra Life", true);
ads.ShowRewardedVideoAd("Extra Life");

PrintingHandler handler = new PrintingHandler();
WPresage.Initialize();
WPresage.Initialize("api-key");
// Nothing is cached yet, so this prints False. The load below caches one ad, and the next line
// prints True.
Console.WriteLine($"CanShow before a load: {WPresage.CanShow()}");
WPresage.Load(handler);
Console.WriteLine($"CanShow after a load: {WPresage.CanShow()}");
// Two more ads are cached, three in all. The load of zero then calls OnAdError with code 1 and
// caches nothing.
WPresage.Load(2, handler);
WPresage.Load(0, handler);
// Show uses one cached ad and calls OnAdDisplayed, then OnAdClosed. AdToServe still finds an ad,
// so it calls OnAdAvailable before the same pair.
WPresage.Show(handler);
WPresage.AdToServe(handler);
WPresage.LaunchWithEula(handler);

/// <summary>
/// One object takes both the ad and the EULA callbacks, so the same handler can go to every
/// WPresage call above.
/// </summary>
class PrintingHandler : WPresage.IADHandler, WPresage.IEulaHandler
{
    public void OnAdNotAvailable() => Console.WriteLine("handler: OnAdNotAvailable");
    public void OnAdAvailable() => Console.WriteLine("handler: OnAdAvailable");
    public void OnAdLoaded() => Console.WriteLine("handler: OnAdLoaded");
    public void OnAdClosed() => Console.WriteLine("handler: OnAdClosed");
    public void OnAdError(int code) => Console.WriteLine($"handler: OnAdError {code}");
    public void OnAdDisplayed() => Console.WriteLine("handler: OnAdDisplayed");
    public void OnEulaFound() => Console.WriteLine("handler: OnEulaFound");
    public void OnEulaNotFound() => Console.WriteLine("handler: OnEulaNotFound");
    public void OnEulaClosed() => Console.WriteLine("handler: OnEulaClosed");
}
