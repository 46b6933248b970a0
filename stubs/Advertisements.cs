// Stand-in for the Unity Ads service (UnityEngine.Advertisements): ready once initialized with a
// game id; Show plays a blank ad, shown as an "[ad]" line on the player's screen, and reports
// ShowResult.Finished to the callback.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		public enum DebugLevel { NONE = 0, ERROR = 1, WARNING = 2, INFO = 4, DEBUG = 8 }

		public static DebugLevel debugLevel { get; set; }
		public static bool isSupported { get { return true; } }
		public static bool isInitialized { get; private set; }

		internal static void Reset() { isInitialized = false; }

		public static void Initialize(string appId, bool testMode)
		{
			if (!string.IsNullOrEmpty(appId)) isInitialized = true;
		}

		public static bool IsReady(string zoneId) { return isInitialized; }

		public static void Show(string zoneId, ShowOptions options)
		{
			Engine.Show("[ad] " + zoneId);
			if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
		}
	}
}
