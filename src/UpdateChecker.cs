/*
 * Logs whether the store's version string is newer than Constants.CURRENT_VERSION, then runs
 * endCallback once the store answers, whatever the result.
 */
using UnityEngine;
using System;
using System.Globalization;

/// <summary>
/// ストアの公開バージョンとCURRENT_VERSIONを比べる。結果によらずコールバックする
/// </summary>
public class UpdateChecker : MonoBehaviour {

	public void checkVersion(Action endCallback)
	{
		StoreVersion.Request(Constants.GooglePlayURL, storeVersion => {
			float version;
			// A null or unparsable string logs "No update"; the invariant culture reads "1.2" the
			// same in every locale.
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
