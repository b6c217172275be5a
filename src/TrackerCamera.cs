using UnityEngine;

/// <summary>
/// The map camera: keeps its offset from the target it follows.
/// </summary>
public class TrackerCamera : MonoBehaviour
{
    public Vector3 offset;

    private Transform mTarget;

    public void SetTarget(Transform target)
    {
        mTarget = target;
    }

    void LateUpdate()
    {
        if (mTarget != null)
            transform.position = mTarget.position + offset;
    }
}
