using UnityEngine;

/// <summary>
/// While active, turns the AR cat back against the gyroscope's turn of the scene, so it keeps
/// facing the camera.
/// </summary>
public class AnimateObjectRotator : MonoBehaviour
{
    [SerializeField]
    private VRController vrController;
    [SerializeField]
    private AnimatedCat target;

    public void Activate(bool active)
    {
        vrController.OnChanged -= Rotate;
        if (active)
            vrController.OnChanged += Rotate;
    }

    private void Rotate()
    {
        target.RotateToCam(Quaternion.Inverse(vrController.GetRotation()));
    }
}
