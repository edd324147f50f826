using System;
using UnityEngine;
using System.Linq;


public class ChartboostAd
{
	
	private static ChartboostAd _instance = null;
	
	#region Constructor
	
	/// <summary>
	/// Gives ChartboostAdAndroid a JNI-backed helper, so it talks to Java only through this object.
	/// </summary>
	class ChartboostAdNativeHelper: IChartboostAdNativeHelper
	{
		AndroidJavaObject _plugin = null;
		public ChartboostAdNativeHelper()
		{
		}
		/// <summary>
		/// Must be called before any Call overload; until then _plugin is null and every call
		/// throws.
		/// </summary>
		public void CreateInstance( string className, string instanceMethod )
		{
			AndroidJavaClass plugin = new AndroidJavaClass(className);
			_plugin = plugin.CallStatic<AndroidJavaObject>(instanceMethod);
		}
		public void Call( string methodName, params object[] args)
		{
			_plugin.Call(methodName, args);
		}
		
		/// <summary>
		/// Resolves the method by an explicit JNI signature, for cases where argument types alone
		/// would be ambiguous. The returned object is discarded.
		/// </summary>
		public void Call( string methodName,string signature,object arg )
		{
			IntPtr methodID = AndroidJNI.GetMethodID(_plugin.GetRawClass(), methodName, signature);
			AndroidJNI.CallObjectMethod(_plugin.GetRawObject(), methodID, AndroidJNIHelper.CreateJNIArgArray(new object[] { arg }));
		}
		
		public ReturnType Call<ReturnType>( string methodName, params object[] args)
		{
			return _plugin.Call<ReturnType>(methodName, args);
		}
	}
	/// <summary>
	/// Private so that Instance is the only way to construct; the native helper is attached exactly
	/// once.
	/// </summary>
	private ChartboostAd()
	{
		ChartboostAdAndroid.Instance().SetNativeHelper(new ChartboostAdNativeHelper());
	}
	#endregion
	
	#region Helpers
	/// <summary>
	/// Lazy singleton with no lock; intended to be used from one thread.
	/// </summary>
	public static ChartboostAd Instance()
	{
		if (_instance == null) {
			_instance = new ChartboostAd ();
		}
		return _instance;
	}
	#endregion
	
	#region API methods
	/**
	 * Intializes the ChartboostAd library with the provided AppID and AppSignature, and
	 * also optionally enables Debug Mode, which will force all ads to be returned during
	 * testing (when enabled).
	 */
	public void Init( string appId, string appSignature, bool debugMode )
	{
		ChartboostAdAndroid.Instance().Init(appId,appSignature,debugMode);
		
	}
	
	/**
	 * Loads an interstitial ad from Chartboost, with the default location.
	 */
	public void LoadInterstitialAd() {
		// A null location is passed through to mean the default location; hide defaults to false.
		ChartboostAdAndroid.Instance().LoadInterstitialAd(null,false);
	}
	
	/**
	 * Loads an interstitial ad from Chartboost, with the default location.
	 */
	public void LoadInterstitialAd(bool hide) {
		ChartboostAdAndroid.Instance().LoadInterstitialAd(null,hide);
	}
	
	/**
	 * Loads an interstitial ad from Chartboost, for a given location.
	 */
	public void LoadInterstitialAd(String location, bool hide) {
		ChartboostAdAndroid.Instance().LoadInterstitialAd(location,hide);
	}
	
	public void ShowInterstitialAd() {
		ChartboostAdAndroid.Instance().ShowInterstitialAd(null);
	}
	
	public void ShowInterstitialAd(String location) {
		ChartboostAdAndroid.Instance().ShowInterstitialAd(location);
	}
	
	/**
	 * Loads a more apps ad from Chartboost, with the default location.
	 */
	public void LoadMoreAppsAd() {
		ChartboostAdAndroid.Instance().LoadMoreAppsAd(null,false);
	}
	
	/**
	 * Loads a more apps ad from Chartboost, with the default location.
	 */
	public void LoadMoreAppsAd(bool hide) {
		ChartboostAdAndroid.Instance().LoadMoreAppsAd(null,hide);
	}
	
	/**
	 * Loads a more apps ad from Chartboost, for a given location.
	 */
	public void LoadMoreAppsAd(String location, bool hide) {
		
		ChartboostAdAndroid.Instance().LoadMoreAppsAd(location,hide);
	}
	 
	public void ShowMoreAppsAd() {
		ChartboostAdAndroid.Instance().ShowMoreAppsAd(null);
	}
	
	/**
	 * Loads a rewarded video ad from Chartboost, with the default location.
	 */
	public void LoadRewardedVideoAd() {		
		ChartboostAdAndroid.Instance().LoadRewardedVideoAd(null,false);
		
	}
	
	/**
	 * Loads a rewarded video ad from Chartboost, with the default location.
	 */
	public void LoadRewardedVideoAd(bool hide) {		
		ChartboostAdAndroid.Instance().LoadRewardedVideoAd(null,hide);
	}
	
	/**
	 * Loads a rewarded video ad from Chartboost, for a given location.
	 */
	public void LoadRewardedVideoAd(String location, bool hide) {
		
		ChartboostAdAndroid.Instance().LoadRewardedVideoAd(location,hide);
	}
	
	public void ShowRewardedVideoAd() {
		ChartboostAdAndroid.Instance().ShowRewardedVideoAd(null);
	}
	
	public void ShowRewardedVideoAd(String location) {
		ChartboostAdAndroid.Instance().ShowRewardedVideoAd(location);
	}

	public void ShowMoreAppsAd(String location) {
		ChartboostAdAndroid.Instance().ShowMoreAppsAd(location);
	}
	#endregion
	
}
