/*
 * Polls Unity's location service on a repeating invoke and keeps the latest latitude, longitude,
 * accuracy and coords. TryEnableGPS starts polling once ConnectionManager.CheckGPS succeeds and
 * OnAuthStatusChanged retries it, while isActualData uses the time of the last change to judge
 * freshness.
 */
using UnityEngine;

public class GPSReciever : MonoBehaviour
{

    public const int GPS_NOT_INITIALIZED = -1;
    public const int GPS_NOT_ENABLED = 1;
    public const int GPS_RESTRICTED = 2;
    public const int GPS_NOT_ALLOWED = 3;
    public const int GPS_NOT_DETERMINED = 4;
    public const int GPS_READY = 0;

	private static GPSReciever _instance;
	//Location
    
    private double newLatitude;
    private double newLongitude;
    private double newAccuracy;
    //GPS
    public bool isStarted { get; private set; }
    public double latitude { get; private set; }
    public double longitude { get; private set; }
    public double accuracy { get; private set; }
    public Vector2 coords { get; private set; }
    public float lastChangeTime { get; private set; }

    public float updateInterval = 0.5f;

    private AndroidJavaObject jo;

    public string result = string.Empty;

    void Awake() {
        if (_instance == null) {
            _instance = this;
        } else {
            Destroy(this.gameObject);
        }
        isStarted = false;
        lastChangeTime = 0;
    }

    public static GPSReciever GetInstance() {
        return _instance;
    }

	public int GetGPSStatus() {
		using AndroidJavaClass gpsManager = new AndroidJavaClass("com.dordevel.unitylocationlibrary.GPSManager");
		return gpsManager.CallStatic<int>("checkGPSStatus");
	}

    /// <summary>
    /// Once started, later calls return true without rechecking; CancelInvoke removes any earlier
    /// polling so only one repeating UpdatePosition runs.
    /// </summary>
    public bool TryEnableGPS() {
        if (!isStarted) {
            isStarted = ConnectionManager.CheckGPS();
			if (isStarted) {
				CancelInvoke();
				InvokeRepeating("UpdatePosition", 0.2f, updateInterval);
			}
        }
        return isStarted;
    }

    public void OnAuthStatusChanged(string message) {
        Debug.Log(message);
        TryEnableGPS();
    }

    void UpdatePosition() {
        newLatitude = Input.location.lastData.latitude;
        newLongitude = Input.location.lastData.longitude;
        // Accuracy is the worse of horizontal and vertical, as larger values mean less precision.
        newAccuracy = Mathf.Max(Input.location.lastData.horizontalAccuracy, Input.location.lastData.verticalAccuracy);

        // lastChangeTime only moves when a value differs, so an unchanged fix ages even while
        // polling continues.
        if ((latitude != newLatitude) ||
            (longitude != newLongitude) ||
            (accuracy != newAccuracy)) {
            lastChangeTime = Time.time;
        }

        latitude = newLatitude;
        longitude = newLongitude;
        accuracy = newAccuracy;
        coords = new Vector2((float)latitude, (float)longitude);
    }

    public bool isActualData() {
        // Fresh means some value changed within _define.gps_update_time seconds of Time.time.
        if (Time.time - lastChangeTime < _define.gps_update_time) {
            return true;
        }
        return false;
    }

    void OnDestroy() {
        // A duplicate destroyed in Awake leaves the service to the instance that won.
        if (_instance == this)
            Input.location.Stop();
    }
}
