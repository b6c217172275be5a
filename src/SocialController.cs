/*
 * Singleton whose public methods each open a fixed external page through Application.OpenURL. The
 * market-scheme addresses are passed to the platform's app store handler rather than to a browser.
 */
using UnityEngine;

public class SocialController : MonoBehaviour
{
    private static SocialController _instance;

    private void Awake()
    {
        // The first instance wins; any later one destroys its own GameObject.
        if (_instance == null)
        {
            _instance = this;
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    public static SocialController GetInstance()
    {
        return _instance;
    }

    public void GoToVkGroupPage()
    {
        Application.OpenURL("https://vk.com/go.cats");
    }

    public void GoToCompanyAccountPage()
    {
        Application.OpenURL("market://search?q=selrarel&c=apps");
    }

    public void GoToCatsOfflinePage()
    {
        Application.OpenURL("market://details?id=com.selrarel.cats.go.offline");
    }
}
