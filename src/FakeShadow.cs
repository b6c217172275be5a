using UnityEngine;

/// <summary>
/// On a ball: keeps a shadow object on the ground right under the ball while needDraw is set.
/// </summary>
public class FakeShadow : MonoBehaviour
{
    public bool needDraw;

    private Transform mShadow;
    private float mGroundY;

    public void SetShadow(Transform shadow, float groundY, Vector3 ballPos)
    {
        mShadow = shadow;
        mGroundY = groundY;
        mShadow.position = new Vector3(ballPos.x, groundY, ballPos.z);
    }

    void LateUpdate()
    {
        if (needDraw && mShadow != null)
            mShadow.position = new Vector3(transform.position.x, mGroundY, transform.position.z);
    }

    /// <summary>
    /// Removes the shadow, before the ball itself goes.
    /// </summary>
    public void ReleaseShadow()
    {
        needDraw = false;
        if (mShadow != null)
            Destroy(mShadow.gameObject);
    }
}
