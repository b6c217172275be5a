using System;
using UnityEngine;

/// <summary>
/// The trigger collider on a cat in the game view. A flying ball that enters it vanishes and
/// OnCatched is raised.
/// </summary>
public class Detector : MonoBehaviour
{
    [SerializeField]
    private AnimatedCat cat;

    public Action OnCatched;

    /// <summary>
    /// Moves the detector to where its cat is now.
    /// </summary>
    public void RecountPos()
    {
        transform.position = cat.GetPosition();
    }

    void OnTriggerEnter(Collider other)
    {
        AnimatedBall ball = other.GetComponent<AnimatedBall>();
        if (ball != null && ball.GetState() == BallState.FLYING)
        {
            // No longer flying, so neither this nor the ground check takes it again.
            ball.State = BallState.HIDDEN;
            ball.Vanish();

            if (OnCatched != null)
                OnCatched();
        }
    }
}
