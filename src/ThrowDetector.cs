/*
 * Turns a pointer press and release on this object into a throw. The drag's direction, and its
 * length scaled by throwRatio and divided by screen DPI, are passed to OnThrowed, which Start
 * binds to ThrowController's Throw.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class ThrowDetector : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public Action<Vector3, float> OnThrowed; 

    public float throwRatio = 1.0f;
    public float minDistance;

    Vector2 mBeginPoint;
    Vector2 mEndPoint;

    Vector3 mCurrDir;
    float mCurrForce;

    void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
    {
        mBeginPoint = eventData.position;
    }

    void IPointerUpHandler.OnPointerUp(PointerEventData eventData)
    {
        // Vector2.zero marks that no press is in progress, so a release without a press is
        // ignored, and so is a press exactly at the screen origin.
        if(mBeginPoint == Vector2.zero) return;

        mEndPoint = eventData.position;

        // Drags shorter than minDistance are dropped and the press is reset.
        if(Vector2.Distance(mBeginPoint, mEndPoint) < minDistance)
        {
            mBeginPoint = Vector2.zero;
            return;
        }

        Vector2 dir = (mEndPoint - mBeginPoint).normalized;

        // The drag's vertical component is used for both y and z.
        mCurrDir = new Vector3(dir.x,dir.y, dir.y);
        // For example, a 160-pixel drag at 160 dpi with throwRatio 1 gives force 1. Unity reports
        // dpi as 0 when unknown, and float division then yields infinity.
        mCurrForce = (mEndPoint - mBeginPoint).magnitude * throwRatio / Screen.dpi;

        if (OnThrowed != null)
            OnThrowed(mCurrDir, mCurrForce);

        mBeginPoint = Vector2.zero;
    }

    // Use this for initialization
    void Start () 
    {
        mBeginPoint = Vector2.zero;
        mEndPoint = Vector2.zero;

        OnThrowed = ThrowController.GetInstance().Throw;
	}
}
