using UnityEngine;
using System.Linq;


public class WPresage
{
	
	#region Constructor
	#endregion

	#region Helpers
	/// <summary>
	/// Fully qualified Java names resolved through JNI at call time; a wrong name fails only when
	/// the call runs on the device, never at compile time.
	/// </summary>
	private const string WPRESAGE_ID = "io.presage.Presage";
	private const string WHANDLER_ID = "io.presage.IADHandler";
	private const string WEULA_ID = "io.presage.IEulaHandler";

	public interface IADHandler {
		void OnAdNotAvailable();
		void OnAdAvailable();
		void OnAdLoaded();
		void OnAdClosed();
		void OnAdError(int code);
		void OnAdDisplayed();
	}

	public interface IEulaHandler {
		void OnEulaFound();
		void OnEulaNotFound();
		void OnEulaClosed();
	}

	/// <summary>
	/// Bridges Java callbacks on the WHANDLER_ID interface to a C# IADHandler. AndroidJavaProxy
	/// dispatches by Java method name, so the lower-case private methods below must keep their
	/// exact names and parameter lists.
	/// </summary>
	public class IADHandlerProxy : AndroidJavaProxy {
		private delegate void AdNotAvailable();
		AdNotAvailable adNotAvailable;

		//-----

		private delegate void AdAvailable();
		AdAvailable adAvailable;

		//-----

		private delegate void AdLoaded();
		AdLoaded adLoaded;

		//-----

		private delegate void AdClosed();
		AdClosed adClosed;

		//-----

		private delegate void AdError(int code);
		AdError adError;

		//-----

		private delegate void AdDisplayed();
		AdDisplayed adDisplayed;

		//-----

		public IADHandlerProxy (IADHandler handler) : base(WHANDLER_ID) {
			adNotAvailable = new AdNotAvailable(handler.OnAdNotAvailable);
			adAvailable = new AdAvailable(handler.OnAdAvailable);
			adLoaded = new AdLoaded(handler.OnAdLoaded);
			adClosed = new AdClosed(handler.OnAdClosed);
			adError = new AdError(handler.OnAdError);
			adDisplayed = new AdDisplayed(handler.OnAdDisplayed);
		}
	
		/// <summary>
		/// Invoked reflectively from Java, not from C#; these callbacks may run on a Java thread
		/// rather than Unity's main thread.
		/// </summary>
		void onAdNotAvailable() {
			adNotAvailable();
		}

		void onAdAvailable() {
			adAvailable();
		}

		void onAdLoaded() {
			adLoaded();
		}

		void onAdClosed() {
			adClosed();
		}

		/// <summary>
		/// The code is passed through unchanged; its meaning is defined by the Java side.
		/// </summary>
		void onAdError(int code) {
			adError(code);
		}

		void onAdDisplayed() {
			adDisplayed();
		}
	}

	/// <summary>
	/// Same name-based bridging as IADHandlerProxy, for the WEULA_ID interface.
	/// </summary>
	public class IEulaHandlerProxy : AndroidJavaProxy {
		private delegate void EulaFound();
		EulaFound eulaFound;

		//-----

		private delegate void EulaNotFound();
		EulaNotFound eulaNotFound;

		//-----

		private delegate void EulaClosed();
		EulaClosed eulaClosed;

		//-----

		public IEulaHandlerProxy (IEulaHandler handler) : base(WEULA_ID) {
			eulaFound = new EulaFound(handler.OnEulaFound);
			eulaNotFound = new EulaNotFound(handler.OnEulaNotFound);
			eulaClosed = new EulaClosed(handler.OnEulaClosed);
		}

		void onEulaFound() {
			eulaFound();
		}

		void onEulaNotFound() {
			eulaNotFound();
		}

		void onEulaClosed() {
			eulaClosed();
		}
	}
	#endregion
	
	#region API methods

	/// <summary>
	/// Initializes ads service with the UUID provided in presage_configuration.xml
	/// </summary>
	public static void Initialize()
	{
		// Every Java call needs the current activity, so each API method fetches it fresh instead
		// of caching a reference that could outlive the activity.
		AndroidJavaClass wrapper = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = wrapper.GetStatic<AndroidJavaObject> ("currentActivity");

		// The Java calls are posted to the Android UI thread, so this method returns before they
		// run; any failure inside is not reported back to the caller.
		AndroidJavaRunnable runnable = new AndroidJavaRunnable (() => {
			AndroidJavaClass javaInstance = new AndroidJavaClass (WPRESAGE_ID);
			AndroidJavaObject psg = javaInstance.CallStatic<AndroidJavaObject>("getInstance");
			// setContext runs before start within the same runnable, so start always sees the
			// activity.
			psg.Call ("setContext", activity);
			psg.Call ("start");
		});

		activity.Call ("runOnUiThread", runnable);
	}

	/// <summary>
	/// Initializes ads service with the UUID provided in parameter
	/// </summary>
	/// <param name="apiKey">UUID provided on Presage dashboard</param>
	public static void Initialize(string apiKey)
	{
		AndroidJavaClass wrapper = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = wrapper.GetStatic<AndroidJavaObject> ("currentActivity");

		AndroidJavaRunnable runnable = new AndroidJavaRunnable (() => {
			AndroidJavaClass javaInstance = new AndroidJavaClass (WPRESAGE_ID);
			AndroidJavaObject psg = javaInstance.CallStatic<AndroidJavaObject>("getInstance");
			psg.Call ("setContext", activity);
			// Same sequence as the parameterless overload, but start receives the key explicitly.
			psg.Call ("start", apiKey);
		});

		activity.Call ("runOnUiThread", runnable);
	}

	/// <summary>
	/// Displays an advertisement only if an advertisement is available by cache
	/// </summary>
	public static void AdToServe(IADHandler handler)
	{
		AndroidJavaClass wrapper = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = wrapper.GetStatic<AndroidJavaObject> ("currentActivity");

		AndroidJavaRunnable runnable = new AndroidJavaRunnable (() => {
			AndroidJavaClass javaInstance = new AndroidJavaClass (WPRESAGE_ID);
			AndroidJavaObject psg = javaInstance.CallStatic<AndroidJavaObject>("getInstance");
			// The proxy is created on the UI thread and handed to Java, which holds the reference
			// for later callbacks.
			IADHandlerProxy proxy = new IADHandlerProxy(handler);
			psg.Call ("adToServe", proxy);
		});

		activity.Call ("runOnUiThread", runnable);
	}


	/// <summary>	
	/// Requests and caches an interstitial ad.
	/// 
	/// The optimal usage of this method is to launch it when the SDK is ready:
	/// 
	/// presage.start();
	/// presage.load();
	/// </summary>
	public static void Load(IADHandler handler)
	{
		AndroidJavaClass wrapper = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = wrapper.GetStatic<AndroidJavaObject> ("currentActivity");

		AndroidJavaRunnable runnable = new AndroidJavaRunnable (() => {
			AndroidJavaClass javaInstance = new AndroidJavaClass (WPRESAGE_ID);
			AndroidJavaObject psg = javaInstance.CallStatic<AndroidJavaObject>("getInstance");
          	IADHandlerProxy proxy = new IADHandlerProxy(handler);
			psg.Call ("load", proxy);
		});

		activity.Call ("runOnUiThread", runnable);

	}

	/// <summary>
	/// Tries to load a defined amount of advertisements. If we do not have enough, all
	/// ads will be returned.
	/// 
	/// This method is used for the precaching feature (as Chartboost's). This feature 
	/// allows for a better control of the advertisement timing: 
	/// 
	/// presage.start();
	/// presage.load(2);
	/// </summary>
	/// <param name="adsToPrecache">number of ads to cache</param>
	public static void Load(int adsToPrecache, IADHandler handler)
	{
		AndroidJavaClass wrapper = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = wrapper.GetStatic<AndroidJavaObject> ("currentActivity");

		AndroidJavaRunnable runnable = new AndroidJavaRunnable (() => {
			AndroidJavaClass javaInstance = new AndroidJavaClass (WPRESAGE_ID);
			AndroidJavaObject psg = javaInstance.CallStatic<AndroidJavaObject>("getInstance");
          	IADHandlerProxy proxy = new IADHandlerProxy(handler);
			// adsToPrecache is passed as a Java int with no range check here.
			psg.Call ("load", adsToPrecache, proxy);
		});

		activity.Call ("runOnUiThread", runnable);

	}

	/// <summary>
	/// Indicates if an advertisement is ready to be displayed to the user.
	/// 
	/// Presage can cache more than one advertisement. This method allows you to display
	/// ad replacement in your HUD. For example:
	/// 
	/// if( presage.canShow() ) {
	/// 	toggleNoAdToDisplay();
	/// }
	/// </summary>
	/// <returns>
	/// an advertising is available
	/// </returns>
	public static bool CanShow()
	{
		// Unlike the other methods, this calls Java directly on the caller's thread and blocks
		// until it gets an answer. If it runs before Initialize's runnable has executed, the
		// service may not yet be started.
		AndroidJavaClass javaInstance = new AndroidJavaClass (WPRESAGE_ID);
		AndroidJavaObject psg = javaInstance.CallStatic<AndroidJavaObject>("getInstance");
		return psg.Call<bool>("canShow");
	}

	/// <summary>
	/// Shows full screen and clickable ads on the top of the current activity from the player
	/// 
	/// The "Presage.start()" method is mandatory and need to be started before in your main
	/// application activity.
	/// </summary>
	public static void Show(IADHandler handler)
	{
		AndroidJavaClass wrapper = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = wrapper.GetStatic<AndroidJavaObject> ("currentActivity");

		AndroidJavaRunnable runnable = new AndroidJavaRunnable (() => {
			AndroidJavaClass javaInstance = new AndroidJavaClass (WPRESAGE_ID);
			AndroidJavaObject psg = javaInstance.CallStatic<AndroidJavaObject>("getInstance");
          	IADHandlerProxy proxy = new IADHandlerProxy(handler);
			psg.Call ("show", proxy);
		});

		activity.Call ("runOnUiThread", runnable);

	}
	
	/// <summary>
	/// Displays the EULA
	/// </summary>
	public static void LaunchWithEula(IEulaHandler handler)
	{
		AndroidJavaClass wrapper = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = wrapper.GetStatic<AndroidJavaObject> ("currentActivity");

		AndroidJavaRunnable runnable = new AndroidJavaRunnable (() => {
			AndroidJavaClass javaInstance = new AndroidJavaClass (WPRESAGE_ID);
			AndroidJavaObject psg = javaInstance.CallStatic<AndroidJavaObject>("getInstance");
          	IEulaHandlerProxy proxy = new IEulaHandlerProxy(handler);
			// Handler events come back through IEulaHandlerProxy rather than IADHandlerProxy.
			psg.Call ("launchWithEula", proxy);
		});

		activity.Call ("runOnUiThread", runnable);
	}

	#endregion
}
