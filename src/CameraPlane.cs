using UnityEngine;

/// <summary>
/// The plane behind the AR scene that shows the phone's camera picture; only shown or hidden here.
/// </summary>
public class CameraPlane : MonoBehaviour
{
    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
