/*
 * Shows a free-money button that dims when off. OnClicked forwards to the OnClick callback only
 * while the button is on, and TurnOn and TurnOff switch that state.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class FreeMoneyButton : MonoBehaviour
{
    [SerializeField] Image backGround = null;
    [SerializeField] Image moneyIcon = null;
    [SerializeField] Text buttonText = null;
    [SerializeField] Sprite activeSprite = null;
    [SerializeField] Sprite inactiveSprite = null;

    public Action OnClick;

    bool isActive;

    public void TurnOn() {
        isActive = true;
        if (backGround != null) {
            // Only alpha changes and the existing RGB is kept, so switching between 1 here and 0.5
            // in TurnOff restores the same tint.
            backGround.color = new Color(backGround.color.r, backGround.color.g, backGround.color.b, 1f);
        }
        if (moneyIcon != null) {
            moneyIcon.sprite = StaticData.UIImages["free_coin_light"];
        }
    }

    public void TurnOff() {
        isActive = false;
        if (backGround != null) {
            backGround.color = new Color(backGround.color.r, backGround.color.g, backGround.color.b, 0.5f);
        }
        if (moneyIcon != null) {
            moneyIcon.sprite = StaticData.UIImages["free_coin_dark"];
        }
    }

    public void OnClicked() {
        if (isActive) {
            if (OnClick != null) {
                OnClick();
            }
        }
    }


}
