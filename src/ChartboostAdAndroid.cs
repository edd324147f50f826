using System;


public class ChartboostAdAndroid
{
	
	/// <summary>
	/// The Java plugin class, and its static method that returns the plugin object.
	/// </summary>
	private const string PLUGIN_CLASS = "com.chartboostad.ChartboostAdPlugin";
	private const string PLUGIN_INSTANCE = "instance";
	/// <summary>
	/// JNI signature of the show calls, which take only a location that may be null.
	/// </summary>
	private const string LOCATION_SIGNATURE = "(Ljava/lang/String;)V";
	
	private static ChartboostAdAndroid _instance = null;
	private IChartboostAdNativeHelper _helper = null;
	
	private ChartboostAdAndroid()
	{
	}
	
	/// <summary>
	/// Lazy singleton with no lock, like ChartboostAd.
	/// </summary>
	public static ChartboostAdAndroid Instance()
	{
		if (_instance == null) {
			_instance = new ChartboostAdAndroid ();
		}
		return _instance;
	}
	
	/// <summary>
	/// Keeps the helper and has it create the Java plugin object that every later call goes to.
	/// </summary>
	public void SetNativeHelper( IChartboostAdNativeHelper helper )
	{
		_helper = helper;
		_helper.CreateInstance(PLUGIN_CLASS, PLUGIN_INSTANCE);
	}
	
	public void Init( string appId, string appSignature, bool debugMode )
	{
		_helper.Call("init", appId, appSignature, debugMode);
	}
	
	// The load calls pass their arguments as one array, so that (location, hide) is not taken for the
	// signature overload; a null location means the default location.
	public void LoadInterstitialAd( String location, bool hide )
	{
		_helper.Call("loadInterstitial", new object[] { location, hide });
	}
	
	// A lone null location gives JNI no type to pick the method by, so the show calls name the signature.
	public void ShowInterstitialAd( String location )
	{
		_helper.Call("showInterstitial", LOCATION_SIGNATURE, location);
	}
	
	public void LoadMoreAppsAd( String location, bool hide )
	{
		_helper.Call("loadMoreApps", new object[] { location, hide });
	}
	
	public void ShowMoreAppsAd( String location )
	{
		_helper.Call("showMoreApps", LOCATION_SIGNATURE, location);
	}
	
	public void LoadRewardedVideoAd( String location, bool hide )
	{
		_helper.Call("loadRewardedVideo", new object[] { location, hide });
	}
	
	public void ShowRewardedVideoAd( String location )
	{
		_helper.Call("showRewardedVideo", LOCATION_SIGNATURE, location);
	}
	
}
