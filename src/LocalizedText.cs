/*
 * On start, replaces its text with the localized value of a non-empty key.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LocalizedText : Text {
    public string key;

    void Start() {
        if (!key.Equals(string.Empty)) {
            text = Localizator.GetTextValue(key);
        }
    }
}
