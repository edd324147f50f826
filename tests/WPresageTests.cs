/*
 * Drives WPresage with a handler that records each callback by a short name, so each test can
 * compare the exact order of callbacks. The Presage instance behind it keeps a count of cached ads
 * across tests, and the constructor brings that count to zero first.
 */
using System.Collections.Generic;
using io.presage;
using Xunit;

public class WPresageTests
{
    class RecordingHandler : WPresage.IADHandler, WPresage.IEulaHandler
    {
        public readonly List<string> calls = new List<string>();
        public void OnAdNotAvailable() => calls.Add("NotAvailable");
        public void OnAdAvailable() => calls.Add("Available");
        public void OnAdLoaded() => calls.Add("Loaded");
        public void OnAdClosed() => calls.Add("Closed");
        public void OnAdError(int code) => calls.Add($"Error {code}");
        public void OnAdDisplayed() => calls.Add("Displayed");
        public void OnEulaFound() => calls.Add("EulaFound");
        public void OnEulaNotFound() => calls.Add("EulaNotFound");
        public void OnEulaClosed() => calls.Add("EulaClosed");
    }

    readonly RecordingHandler handler = new RecordingHandler();

    /// <summary>
    /// Each drained show goes to a throwaway handler, so its callbacks never reach the test's own
    /// handler.
    /// </summary>
    public WPresageTests()
    {
        // Shows what earlier tests left cached, so each test starts with none.
        while (WPresage.CanShow())
            WPresage.Show(new RecordingHandler());
    }

    [Fact]
    public void InitializeStartsTheServiceWithAndWithoutAKey()
    {
        string output = Output.Of(() => {
            WPresage.Initialize();
            WPresage.Initialize("key");
        });
        Assert.Contains("[Presage] setContext", output);
        // Removing carriage returns lets the bare start, which ends in a newline, be told apart
        // from start key on either line ending.
        Assert.Contains("[Presage] start\n", output.Replace("\r", ""));
        Assert.Contains("[Presage] start key", output);
    }

    [Fact]
    public void LoadCallsBackLoaded()
    {
        WPresage.Load(handler);
        WPresage.Load(2, handler);
        // Each load calls back once, whatever its count, so two loads give two Loaded.
        Assert.Equal(new[] { "Loaded", "Loaded" }, handler.calls);
    }

    [Fact]
    public void LoadOfNoAdCallsBackAnError()
    {
        WPresage.Load(0, handler);
        Assert.Equal(new[] { $"Error {Presage.ERROR_NOTHING_TO_PRECACHE}" }, handler.calls);
    }

    [Fact]
    public void CanShowOnceAnAdIsLoaded()
    {
        // This is false only because the constructor drained the ads left by earlier tests.
        Assert.False(WPresage.CanShow());
        WPresage.Load(handler);
        Assert.True(WPresage.CanShow());
    }

    [Fact]
    public void ShowDisplaysACachedAdOrSaysNoneIsAvailable()
    {
        WPresage.Show(handler);
        WPresage.Load(handler);
        WPresage.Show(handler);
        // The first show finds nothing cached. After one load, the show uses that ad and calls
        // Displayed, then Closed.
        Assert.Equal(new[] { "NotAvailable", "Loaded", "Displayed", "Closed" }, handler.calls);
    }

    [Fact]
    public void AdToServeSaysAvailableThenDisplays()
    {
        WPresage.Load(handler);
        WPresage.AdToServe(handler);
        // AdToServe calls Available only while an ad is cached, and it does so before the
        // Displayed and Closed pair.
        Assert.Equal(new[] { "Loaded", "Available", "Displayed", "Closed" }, handler.calls);
    }

    [Fact]
    public void LaunchWithEulaCallsBackFoundThenClosed()
    {
        WPresage.LaunchWithEula(handler);
        Assert.Equal(new[] { "EulaFound", "EulaClosed" }, handler.calls);
    }
}
