/*
 * Keeps a single-instance free-coins button on the player panel. UpdateInfo turns it off and shows
 * a countdown after a localized label. Activate only turns the button back on and leaves the last
 * text in place.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreeCoinsPlayerUI : MonoBehaviour
{
    private static FreeCoinsPlayerUI _instance;

    [SerializeField]
    private FreeMoneyButton freeMoneyButton;

    [SerializeField]
    private Text freeCoinsText;

    private void Awake()
    {

        if (_instance == null)
        {
            _instance = this;
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    public static FreeCoinsPlayerUI GetInstance()
    {
        return _instance;
    }

    public void Activate()
    {
        freeMoneyButton.TurnOn();
    }

    public void Desactivate()
    {
        freeMoneyButton.TurnOff();
    }

    public void UpdateInfo(int currMin, int currSec)
    {
        Desactivate();
        // Seconds are padded to two digits, so 4 and 7 show "4:07"; minutes are written as given.
        freeCoinsText.text = Localizator.GetTextValue(_define.availableTimeLabel) + " " + currMin.ToString() + ":" + (currSec < 10 ? "0" + currSec.ToString() : currSec.ToString());
    }
}
