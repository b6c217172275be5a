/*
 * Image that swaps in the localized sprite for spriteKey when it starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizedImage : Image {
    [SerializeField]
    private string spriteKey;

    void Start() {
        this.sprite = Localizator.GetSpriteValue(spriteKey);
    }
}
