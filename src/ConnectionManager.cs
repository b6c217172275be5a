using System;
using UnityEngine;

/// <summary>
/// The phone's clock, internet and GPS.
/// </summary>
public static class ConnectionManager
{
	private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	/// <summary>
	/// Current unix time in seconds.
	/// </summary>
	public static long GetTime()
	{
		return (long)(DateTime.UtcNow - UnixEpoch).TotalSeconds;
	}

	public static bool CheckInternetConnection()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}

	/// <summary>
	/// The map's tiles need the internet.
	/// </summary>
	public static bool CheckConnectionToMapServer()
	{
		return CheckInternetConnection();
	}

	/// <summary>
	/// True when the phone has a location service.
	/// </summary>
	public static bool HasGPS()
	{
		return SystemInfo.supportsLocationService;
	}

	/// <summary>
	/// True when the player has GPS on; then starts the location service if it is not running.
	/// </summary>
	public static bool CheckGPS()
	{
		if (!Input.location.isEnabledByUser)
			return false;
		if (Input.location.status == LocationServiceStatus.Stopped || Input.location.status == LocationServiceStatus.Failed)
			Input.location.Start();
		return true;
	}

	public static void TryEnableInternet()
	{
		OpenSettings("android.settings.WIRELESS_SETTINGS");
	}

	public static void TryEnableGPS()
	{
		OpenSettings("android.settings.LOCATION_SOURCE_SETTINGS");
	}

	/// <summary>
	/// Opens the phone's settings screen of the given action, where the player turns it on.
	/// </summary>
	private static void OpenSettings(string action)
	{
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		activity.Call("startActivity", new AndroidJavaObject("android.content.Intent", action));
	}
}
