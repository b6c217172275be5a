// Stands in for the phone's share sheet (a device): logs the shared text and the image size.
using UnityEngine;

public class GeneralSharing
{
    private static GeneralSharing instance;
    private Texture2D image;

    public static GeneralSharing GetInstance()
    {
        return instance ?? (instance = new GeneralSharing());
    }

    public void SetImage(Texture2D image)
    {
        this.image = image;
    }

    public void OnShareTextWithImage(string text)
    {
        Debug.Log("GeneralSharing: \"" + text + "\" with a " + image.width + "x" + image.height + " image");
    }
}
