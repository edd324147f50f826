/// <summary>
/// The calls ChartboostAdAndroid makes to reach the Java plugin; ChartboostAd hands in the JNI-backed one.
/// </summary>
public interface IChartboostAdNativeHelper
{
	void CreateInstance( string className, string instanceMethod );
	void Call( string methodName, params object[] args );
	void Call( string methodName, string signature, object arg );
}
