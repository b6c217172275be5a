/*
 * Extends Button with an on and off state. TurnOn and TurnOff set interactable, swap the
 * background sprite, and show either the quantity field or the cd text. Click turns an active
 * button off.
 */
using UnityEngine;
using UnityEngine.UI;

public class CounterButton : Button {
    [SerializeField] Text counterText = null;
    [SerializeField] GameObject quantityField = null;
    [SerializeField] Image backgroundField = null;
    [SerializeField] Text cdText = null;
    public Sprite activeBckg;
    public Sprite inactiveBckg;
    bool isActive;

    /// <summary>
    /// Also reveals the counter text, so the first call makes a hidden counter visible.
    /// </summary>
    public void UpdateCounter(string count) {
        counterText.gameObject.SetActive(true);
        counterText.text = count;
    }

    public void TurnOn() {
        isActive = true;
        interactable = true;
        if (cdText != null) {
            cdText.gameObject.SetActive(false);
        }
        backgroundField.sprite = activeBckg;
        if (quantityField != null) {
            quantityField.SetActive(true);
        }
    }

    public void TurnOff() {
        isActive = false;
        interactable = false;
        if (cdText != null) {
            cdText.gameObject.SetActive(true);
        }
        backgroundField.sprite = inactiveBckg;
        if (quantityField != null) {
            quantityField.SetActive(false);
        }
    }

    public void Click() {
        // When the button is already off, Click does nothing, so the off state is not reapplied.
        if (isActive) {
            TurnOff();
        }
    }
}
