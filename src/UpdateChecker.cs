using UnityEngine;
using System;
using System.Globalization;

/// <summary>
/// Asks the store for its published version and compares it with CURRENT_VERSION. The callback
/// is called either way; an unknown store version counts as no update.
/// </summary>
public class UpdateChecker : MonoBehaviour {

	public void checkVersion(Action endCallback)
	{
		StoreVersion.Request(Constants.GooglePlayURL, storeVersion => {
			float version;
			if (storeVersion != null
			    && float.TryParse(storeVersion, NumberStyles.Float, CultureInfo.InvariantCulture, out version)
			    && version > Constants.CURRENT_VERSION) {
				Debug.Log("New version on store : " + storeVersion);
			} else {
				Debug.Log("No update");
			}
			endCallback();
		});
	}
}
