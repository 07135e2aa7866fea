// Host-only part for the service stand-ins: a test pays for a purchase; a reset forgets it and ends
// a Lobi recording.
namespace UnityEngine
{
	public static partial class EngineHost
	{
		/// <summary>The next purchase of productId is paid. Only a test calls this.</summary>
		public static void PayNext(string productId)
		{
			InAppBilling.paidNext.Add(productId);
		}

		// A new start of the app: no purchase is paid ahead and no recording runs.
		static partial void ResetServices()
		{
			InAppBilling.paidNext.Clear();
			LobiPlugin.capturing = false;
		}
	}
}
