/*
 * Wraps ExchangerPluginAndroid in a singleton that shows its full-screen and finish screens. Awake
 * installs the quit handler and keeps the object across scene loads. OnEnable and OnDisable pair
 * the plugin event subscriptions, and Start launches the plugin only on an Android device. The
 * plugin reports failures and dismissals by an integer cause, which the handlers turn into log
 * text.
 */
using UnityEngine;

public class MyExchanger : Singleton<MyExchanger>
{
	private string applicationCode = "YOUR_APPLICATION_CODE";
	[SerializeField] private int orientation = 2;

	/// <summary>
	/// ShowADsManager forwards its showInterstitial and showFinishView calls here.
	/// </summary>
	public void showInterstitial() {
		ExchangerPluginAndroid.ShowFullScreen (true,false);
		Debug.Log("MyExchanger Interstitial show");
	}

	public void showFinishView() {
		ExchangerPluginAndroid.ShowFinishScreen (true,false);
		Debug.Log("MyExchanger finish view show");
	}

	private void Start () {
		// The editor and every non-Android platform skip this, so the plugin is not started there
		// at all.
		if (Application.platform == RuntimePlatform.Android && (!Application.isEditor))
		{
			// For this plugin there are methods to be called in unity threads
			AndroidJNI.AttachCurrentThread();
			Debug.Log("Start Exchanger SDK");
			ExchangerPluginAndroid.Start(applicationCode, orientation, Debug.isDebugBuild);
		}
	}

	protected override void Awake()
	{
		base.Awake ();

		// This is set in Awake, before OnEnable runs, so the quit handler is in place before any
		// event subscription.
		ExchangerPluginAndroid.isQuitOnShowNotPossible = HandleExchangerOnShowNotPossible;

		DontDestroyOnLoad (this.gameObject);
	}

	void OnEnable()
	{
		ExchangerPluginAndroid.onStartWaiting += ExchangerOnStartWaiting;
		ExchangerPluginAndroid.onShow += ExchangerOnShow;
		ExchangerPluginAndroid.onShowNotPossible += ExchangerOnShowNotPossible;
		ExchangerPluginAndroid.onDismiss += ExchangerOnDismiss;
	}

	/// <summary>
	/// Undoes the OnEnable subscriptions so the plugin never calls into a disabled object.
	/// </summary>
	void OnDisable()
	{
		ExchangerPluginAndroid.onStartWaiting -= ExchangerOnStartWaiting;
		ExchangerPluginAndroid.onShow -= ExchangerOnShow;
		ExchangerPluginAndroid.onShowNotPossible -= ExchangerOnShowNotPossible;
		ExchangerPluginAndroid.onDismiss -= ExchangerOnDismiss;
	}

	public void ExchangerOnStartWaiting()
	{

	}

	public void ExchangerOnShow()
	{

	}

	/// <summary>
	/// A cause outside 0 to 3 leaves mes empty, and the log then ends with no reason.
	/// </summary>
	public void ExchangerOnShowNotPossible(int cause)
	{
		string mes = string.Empty;
		switch (cause)
		{
		case 1:
			mes = "GUI error";
			break;
		case 0:
			mes = "No applications";
			break;
		case 2:
			mes = "All applications installed";
			break;
		case 3:
			mes = "Not yet fully loaded";
			break;
		}
		Debug.Log("Can't be shown because : " + mes);
	}

	/// <summary>
	/// The plugin gets this through isQuitOnShowNotPossible. It quits the application for every
	/// cause and always returns false.
	/// </summary>
	public bool HandleExchangerOnShowNotPossible(int cause)
	{
		Application.Quit ();
		return false;
	}

	/// <summary>
	/// Causes 0 to 6 map to log text. Any other value logs an empty reason.
	/// </summary>
	public void ExchangerOnDismiss(int cause)
	{
		string mes = string.Empty;
		switch (cause)
		{
		case 0:
			mes = "back button";
			break;
		case 1:
			mes = "close button";
			break;
		case 2:
			mes = "finish button";
			break;
		case 5:
			mes = "download";
			break;
		case 4:
			mes = "open url";
			break;
		case 3:
			mes = "outside";
			break;
		case 6:
			mes = "method call";
			break;
		}
		Debug.Log("Dismissed with " + mes);
	}
}
