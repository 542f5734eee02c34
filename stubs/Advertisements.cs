// A plain stand-in for the Unity Ads service, not the service: every placement is ready once
// initialised, and each ad shown ends as the result below says.
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public interface IUnityAdsListener
	{
		void OnUnityAdsReady(string placementId);
		void OnUnityAdsDidError(string message);
		void OnUnityAdsDidStart(string placementId);
		void OnUnityAdsDidFinish(string placementId, ShowResult showResult);
	}

	public static class Advertisement
	{
		/// <summary>
		/// How a shown ad ends: watched to the end, unless a test sets another result.
		/// </summary>
		public static ShowResult result = ShowResult.Finished;
		static bool initialized;
		static readonly List<IUnityAdsListener> listeners = new List<IUnityAdsListener>();

		public static void Initialize(string gameId, bool testMode)
		{
			initialized = true;
		}

		public static bool IsReady(string placementId) => initialized;

		public static void AddListener(IUnityAdsListener listener) => listeners.Add(listener);

		public static void RemoveListener(IUnityAdsListener listener) => listeners.Remove(listener);

		public static void Show(string placementId)
		{
			foreach (IUnityAdsListener listener in listeners.ToArray()) {
				listener.OnUnityAdsDidStart(placementId);
				listener.OnUnityAdsDidFinish(placementId, result);
			}
		}
	}
}
