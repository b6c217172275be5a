/*
 * Drives a throwable ball through hidden, ready and flying states. Awake records the ball's local
 * rest pose and deactivates it. SetDefault puts the ball back at that pose as a kinematic body in
 * READY state, and Throw switches physics on and applies an impulse. While FLYING, each physics
 * step casts a ray along the latest movement and destroys the ball once the ray meets an object
 * tagged Ground. Hide and Vanish schedule delayed follow-ups by method name, and the owner learns
 * of resets through the OnFallen and OnReady delegates.
 */
using Map;
using System;
using DynamicMapGenerator;
using UnityEngine;

public class AnimatedBall : MonoBehaviour {

    private bool isDraggable = false;
    /// <summary>
    /// Returned by GetStickness; nothing in this class changes it from 5.
    /// </summary>
    private int stickness = 5;

    private Rigidbody mRigid;
    private Transform mTransform;

    /// <summary>
    /// Local rest pose captured in Awake and restored by SetDefault; UpdateDefault changes only its
    /// x.
    /// </summary>
    private Vector3 mDefaultPos;
    private Quaternion mDefaultRot;

	public BallState State = BallState.HIDDEN;

	private Animator anim;

    public BallType balltype = BallType.WHITE;
    public Action OnCatched;
    public Action OnFallen;
    public Action OnReady;
    /// <summary>
    /// Reused between physics steps by CheckCollision, while lastPos holds the previous position in
    /// flight, with Vector3.zero meaning none has been recorded yet.
    /// </summary>
    private RaycastHit mRayInfo;
    private Ray mRay;
    private Vector3 lastPos = Vector3.zero;

    private void Awake()
    {
        mRigid = GetComponent<Rigidbody>();
		anim = GetComponent<Animator>();

        mTransform = transform;
        mDefaultPos = mTransform.localPosition;
        mDefaultRot = mTransform.localRotation;

        // Deactivating here keeps the ball hidden until SetDefault, Show or Activate turns it back
        // on.
        gameObject.SetActive(false);
    }

    private void FixedUpdate()
    {
        if (State == BallState.FLYING)
        {
            // The first FLYING step only records a position, since the ray needs two points to get
            // a direction.
            if (lastPos != Vector3.zero)
            {
                CheckCollision();
            }
            else
            {
                lastPos = transform.position;
            }
        }
    }

    private void CheckCollision()
    {
        // The ray starts at the current position, points along the last movement and is as long as
        // that movement, so it probes the distance the ball may cover next; e.g. a move from
        // (0,2,0) to (0,1.5,0) casts a 0.5 ray straight down.
        Physics.Raycast(transform.position, transform.position - lastPos, out mRayInfo, (transform.position - lastPos).magnitude);

        if (mRayInfo.collider != null && mRayInfo.collider.tag.Equals("Ground"))
        {
            DestroySelf();
        }
        else 
        {
            // Advancing lastPos on each miss ties the ray to the latest step's direction and
            // length.
            lastPos = transform.position;
        }
    }

    /// <summary>
    /// Sets the default.
    /// </summary>
    public void SetDefault()
    {
        gameObject.SetActive(true);

        // Kinematic keeps gravity and forces from moving the ball while it waits at its rest pose.
        mRigid.isKinematic = true;

        mTransform.localPosition = mDefaultPos;
        mTransform.localRotation = mDefaultRot;
        State = BallState.READY;

        if (OnReady != null)
            OnReady();
    }

    public void UpdateDefault()
    {
        // Takes the current world x but keeps the stored local y and z.
        mDefaultPos = new Vector3(mTransform.position.x, mDefaultPos.y, mDefaultPos.z);
    }

    /// <summary>
    /// Called when [mouse click].
    /// </summary>
    private void Take()
    {
        isDraggable = true;
    }

    public BallState GetState()
    {
        return State;
    }

    public int GetStickness()
    {
        return stickness;
    }

    /// <summary>
    /// Throw the specified forceValue and throwSpace.
    /// </summary>
    /// <param name="forceValue">Force.</param>
    /// <param name="throwSpace">Throw space.</param>
    public void Throw(Vector3 forceValue, Transform throwSpace)
    {
        // Activate(false) stops the Animator and zeroes the rotation, so the animation no longer
        // drives the transform once physics takes over.
        Activate(false);
        mRigid.isKinematic = false;
        State = BallState.FLYING;
        // forceValue is read in throwSpace's axes (x right, y up, z forward); e.g. (0, 2, 10)
        // pushes 10 along forward and 2 along up as one impulse.
        mRigid.AddForce(throwSpace.forward * forceValue.z + 
            throwSpace.right * forceValue.x + 
            throwSpace.up * forceValue.y, ForceMode.Impulse);
    }

    public Vector3 GetPosition()
    {
        return mTransform.position;
    }

    public Transform GetTransform()
    {
        return mTransform;
    }

    /// <summary>
    /// Catch this instance.
    /// </summary>
    private void Catch()
    {
        if (OnCatched != null)
            OnCatched();
    }

    /// <summary>
    /// Fall this instance.
    /// </summary>
    private void Fall()
    {
        if (OnFallen != null)
            OnFallen();

        // After the fall is reported, the ball is reset and reactivated in READY, which also
        // raises OnReady.
        SetDefault();
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
        // Fall is looked up by name, so renaming it breaks this delayed call.
        Invoke("Fall", 0.2f);
    }

    public void Activate(bool active = true)
    {
        gameObject.SetActive(true);
        anim.enabled = active;

        if (!active)
        {
            transform.eulerAngles = Vector3.zero;
        }
    }

    public void Vanish()
    {
        // Cancels pending invokes on this component, such as a Fall queued by Hide, before queuing
        // the delayed removal.
        CancelInvoke();
        Invoke("DestroySelfParticles", 0.5f);
    }

    public void DestroySelfParticles()
    {
        // The miss is shown at the ball's last position before the object is destroyed.
        ObjectCatchController.GetInstance().ShowMiss(transform.position);
        GetComponent<FakeShadow>().ReleaseShadow();
        Destroy(gameObject);
    }

	public void DestroySelf() 
	{
		// The shadow is released first, while the FakeShadow component is still reachable.
		GetComponent<FakeShadow>().ReleaseShadow();
		Destroy(gameObject);
	}

    public void TurnOffCollision()
    {
        // As a trigger, the collider reports overlaps but no longer blocks other physics bodies.
        GetComponent<Collider>().isTrigger = true;
    }
}
