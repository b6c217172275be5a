/*
 * Each frame while running and outside the tutorial, rotates the transforms in VRObjectsTrans by
 * the gyroscope's rotation rate, after small rates are zeroed per axis. Run snaps the transforms
 * back to identity and enables the gyroscope, and Stop pauses rotation. OnChanged fires after each
 * rotating frame, and GetRotation returns the rotation last stored.
 */
using UnityEngine;

public class VRController : MonoBehaviour {

    [SerializeField]
    Transform[] VRObjectsTrans;

    Quaternion cameraRot = Quaternion.identity;
    Quaternion calibrateRot = Quaternion.identity;
    Quaternion baseRotation = Quaternion.identity;

    public float sensitivity;

    private Vector2 gyroData;
    /// <summary>
    /// Per-axis threshold: a rate whose absolute value is at or below it becomes 0, so with
    /// deadZone.x 0.1 a rate of 0.08 gives 0 but 0.12 is kept.
    /// </summary>
    public Vector2 deadZone;

    private Gyroscope mGyro;

    public System.Action OnChanged;

    private bool isRunning = false;

    private void Awake()
    {
        mGyro = Input.gyro;
    }

    void Start () {
        CalibrateGyro();
    }
    
    public void Run()
    {
        Debug.Log("Run game");
        // Runs on every Run call, even when already running, so the transforms snap back to
        // identity each time.
        Centralize();
        if (!isRunning)
        {
            isRunning = true;
            mGyro = Input.gyro;            
            mGyro.enabled = true;            
        }
    }

    public void Stop()
    {
        isRunning = false;
    }

    void Update ()
    {
        UpdateRotation();        
    }

    private void Centralize()
    {
        for (int i = 0; i < VRObjectsTrans.Length; i++)
        {
            if (VRObjectsTrans[i] != null) VRObjectsTrans[i].rotation = Quaternion.identity;
        }
    }

    private void CalibrateGyro()
    {
        calibrateRot = mGyro.attitude;
    }

    Vector2 GetGyroData()
    {
        var x = mGyro.rotationRate.x;
        if (Mathf.Abs(x) <= deadZone.x)
        {
            x = 0f;
        }      
        var y = mGyro.rotationRate.y;
        if (Mathf.Abs(y) <= deadZone.y)
        {
            y = 0f;
        }
      
        return new Vector2(x, y);
    }
    
        
    void UpdateRotation()
    {
        if (isRunning && !StaticData.tutorial)
        {
            gyroData = GetGyroData();
            for (int i = 0; i < VRObjectsTrans.Length; i++)
            {
                if (VRObjectsTrans[i] != null)
                {
                    // The angle is rate × deltaTime × sensitivity, in degrees. For example,
                    // rate 1, deltaTime 0.02 and sensitivity 50 give 1 degree per frame. The
                    // sign is inverted.
                    VRObjectsTrans[i].RotateAround(VRObjectsTrans[i].position, VRObjectsTrans[i].right, -gyroData.x * Time.deltaTime * sensitivity);
                    VRObjectsTrans[i].RotateAround(VRObjectsTrans[i].position, VRObjectsTrans[i].up, -gyroData.y * Time.deltaTime * sensitivity);
                    // Overwritten for each transform, so after the loop it holds the rotation of
                    // the last non-null entry.
                    baseRotation = VRObjectsTrans[i].rotation;
                }
            }

            if (OnChanged != null)
            {
                OnChanged();
            }
        }
    }

    public Quaternion GetRotation()
    {
        return this.baseRotation;
    }

}
