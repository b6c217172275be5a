/*
 * Keeps a single-instance menu view for a free-coins button. Activate turns the button on and sets
 * the "ready" label. UpdateInfo takes the remaining minutes and seconds, turns the button off and
 * shows the "waiting" label followed by an m:ss time.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreeCoinsMenuUI : MonoBehaviour
{
    private static FreeCoinsMenuUI _instance;

    [SerializeField]
    private FreeMoneyButton menuFreeMoneyButton;

    [SerializeField]
    private Text menuFreeCoinsText;

    private void Awake()
    {

        // The first instance is kept and any later copy destroys its whole GameObject, so
        // GetInstance returns the first one, or null before any Awake.
        if (_instance == null)
        {
            _instance = this;
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    public static FreeCoinsMenuUI GetInstance()
    {
        return _instance;
    }

    public void Activate()
    {
        menuFreeMoneyButton.TurnOn();
        menuFreeCoinsText.text = Localizator.GetTextValue(_define.menuWatchAdButtonActive);
    }

    public void Desactivate()
    {
        menuFreeMoneyButton.TurnOff();
    }

    public void UpdateInfo(int currMin, int currSec)
    {
        Desactivate();
        // Seconds below 10 get a leading zero, so 3 and 5 show "3:05"; minutes are not padded.
        menuFreeCoinsText.text = Localizator.GetTextValue(_define.menuWatchAdButtonInactive) + " " + currMin.ToString() + ":" + (currSec < 10 ? "0" + currSec.ToString() : currSec.ToString());
    }
}
