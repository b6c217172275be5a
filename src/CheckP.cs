/*
 * Checks whether write access to external storage is granted through PermissionsChecker, asks for
 * it if not, and logs the outcome.
 */
using UnityEngine;
using Dordevel;

public class CheckP : MonoBehaviour {

    public void Check()
    {
        // Handlers are attached before asking so the later answer reaches them; each call to Check
        // attaches them again.
        PermissionsChecker.Instance.OnPermissionGranted += OnPermissionGranted;
        PermissionsChecker.Instance.OnPermissionDenied += OnPermissionDenied;

        if (!PermissionsChecker.Instance.CheckPermission("android.permission.WRITE_EXTERNAL_STORAGE"))
        {
            PermissionsChecker.Instance.AskForPermission("android.permission.WRITE_EXTERNAL_STORAGE");
        }
        else
        {
            Debug.Log("Already granted!");
        }
    }

    private void OnPermissionGranted(string permission)
    {        
        Debug.Log("OnPermissionGranted " + permission);
    }

    private void OnPermissionDenied(string permission)
    {
        Debug.Log("OnPermissionDenied " + permission);
    }
}
