/*
 * Runs the game's scripts in the engine's frame loop and checks their effects: the camera after a
 * crash, the skid mark, the restart, the interstitial and the banner. Output.Of captures what is
 * printed during one action. The constructor empties the scene and resets Controller before each
 * test, because the scene and these statics are shared.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game keeps static state (Controller, the ad singletons, the engine's scene): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Output
{
    /// <summary>What the stand-ins print while the action runs.</summary>
    public static string Of(Action run)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        // The finally restores the console even when the action throws, so a failing test does not
        // swallow later output.
        try { run(); } finally { Console.SetOut(console); }
        return output.ToString();
    }
}

public class GameTests
{
    public GameTests()
    {
        // LoadLevel removes every object that DontDestroyOnLoad did not keep. Coroutines of
        // removed objects are then dropped on the next frame.
        Application.LoadLevel("Test");
        Controller.canPlay = false;
        Controller.crashed = false;
        Controller.level = 0;
    }

    static void Banner() => new GameObject("Banner").AddComponent<Admob_Banner_Load>().adUnitId = "unit";

    [Fact]
    public void CameraMovesBackToEightOnlyOnceCrashed()
    {
        Transform camera = new GameObject("Camera").AddComponent<Camera_Point>().transform;
        Engine.Run(1);
        Assert.Equal(0f, camera.localPosition.z);
        Controller.crashed = true;
        Engine.Run(1);
        // At 1/60 s a frame, one second after the crash the camera is about halfway, near z 4. Two
        // seconds later it has settled at 8.
        Assert.InRange(camera.localPosition.z, 3.9f, 4.1f);
        Engine.Run(2);
        Assert.InRange(camera.localPosition.z, 8f, 8.07f);
    }

    [Fact]
    public void SkidMarkStandsAtTheEmitterAndIsParentedToIt()
    {
        GameObject car = new GameObject("Car");
        car.transform.position = new Vector3(2, 0, 10);
        SkidEmitter emitter = car.AddComponent<SkidEmitter>();
        emitter.skidMark = new GameObject("SkidMark");
        emitter.SkidMark();
        Transform mark = GameObject.Find("SkidMark(Clone)").transform;
        Assert.Same(car.transform, mark.parent);
        Assert.Equal(car.transform.position, mark.position);
    }

    [Theory]
    [InlineData(0, "Level_01")]
    [InlineData(3, "Level_03")]
    public void RestartShowsTheInterstitialThenLoadsTheSavedLevel(int level, string scene)
    {
        new GameObject("Controller").AddComponent<Controller>();
        Controller.level = level;
        new GameObject("Loader").AddComponent<Loading_Restart>();
        // Run rounds 0.1 s to 6 frames, in which the interstitial is shown but the scene is not
        // yet loaded. Nine more frames, 0.25 s in all, load the saved level's scene; level 0 gives
        // Level_01.
        Assert.Contains("show interstitial at Default", Output.Of(() => Engine.Run(0.1f)));
        Assert.Equal("Test", Application.loadedLevelName);
        Engine.Run(0.15f);
        Assert.Equal(scene, Application.loadedLevelName);
    }

    [Fact]
    public void InterstitialLoadsHiddenAfterASecondAndShowAdsShowsIt()
    {
        new GameObject("Interstitial").AddComponent<Admob_Load_Interstitial>();
        // 54 frames (0.9 s) load nothing. Twelve more, up to 1.1 s, load the interstitial hidden,
        // and ShowAds shows it in its first frame.
        Assert.DoesNotContain("load interstitial", Output.Of(() => Engine.Run(0.9f)));
        Assert.Contains("load interstitial at Default: loaded", Output.Of(() => Engine.Run(0.2f)));
        new GameObject("ShowAds").AddComponent<ShowAds>();
        Assert.Contains("show interstitial at Default: shown", Output.Of(() => Engine.Step(0.02f)));
    }

    [Fact]
    public void BannerIsLoadedAndShownOnStart()
    {
        string output = Output.Of(() => {
            Banner();
            new GameObject("BannerShow").AddComponent<Admob_Banner_Show>();
            Engine.Step(0.02f);
        });
        Assert.Contains("BannerView unit 320x50 at Bottom", output);
        Assert.Contains("LoadAd unit: loaded 1 times", output);
        Assert.Contains("Show unit: loaded 1 times, shown", output);
    }

    [Fact]
    public void BannerIsHiddenOnceTheGameCanBePlayed()
    {
        Banner();
        new GameObject("BannerHide").AddComponent<Admob_Banner_Hide>();
        Assert.DoesNotContain("Hide unit", Output.Of(() => Engine.Run(2)));
        Controller.canPlay = true;
        Assert.Contains("Hide unit", Output.Of(() => Engine.Run(1)));
    }

    [Fact]
    public void BannerIsLoadedAgainEveryThirtySecondsAcrossSceneLoads()
    {
        Banner();
        new GameObject("BannerRefresh").AddComponent<Admob_Banner_Refresh>();
        // 29 seconds bring no second load, and 30.1 seconds do. After LoadLevel the refresher is
        // still in the scene, so 30 more seconds bring a third load.
        Assert.DoesNotContain("loaded 2 times", Output.Of(() => Engine.Run(29)));
        Assert.Contains("LoadAd unit: loaded 2 times", Output.Of(() => Engine.Run(1.1f)));
        Application.LoadLevel("Level_01");
        Assert.Contains("LoadAd unit: loaded 3 times", Output.Of(() => Engine.Run(30)));
    }
}
