/*
 * Moves a scene object in x and y while keeping its depth, and holds an availability flag set by
 * Activate.
 */
using UnityEngine;

public class BallDetector : MonoBehaviour {
	private Transform mTransform;
	private bool mIsAvailable;

	void Awake() {
		mTransform = transform;
	}

	public void SetPosition(Vector3 pos) {
		mTransform.position = new Vector3(pos.x, pos.y, mTransform.position.z);
	}

	public bool IsAvailable() {
		return mIsAvailable;
	}

	public void Activate(bool active) {
		mIsAvailable = active;
	}
}
