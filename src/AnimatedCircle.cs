/*
 * Makes a UI image pulse by growing and shrinking its square size between minSize and maxSize
 * while shown. Show enables the image and restarts the Pulse coroutine, and Hide stops it and
 * restores the size recorded in Awake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AnimatedCircle : MonoBehaviour {

    private RectTransform mTransform;
    private Image mImage;
    private WaitForFixedUpdate mFixedUpdate;
    private Vector2 defaultSize;
    public float maxSize, minSize;
    public float step = 5;

    /// <summary>
    /// Awake this instance.
    /// </summary>
    private void Awake()
    {
        // One cached WaitForFixedUpdate is yielded on each step instead of a new one per loop.
        mFixedUpdate = new WaitForFixedUpdate();
        mTransform = GetComponent<RectTransform>();
        defaultSize = mTransform.sizeDelta;
        mImage = GetComponent<Image>();
    }

    /// <summary>
    /// Show this instance.
    /// </summary>
    public void Show()
    {
        mImage.enabled = true;
        StopAllCoroutines();
        StartCoroutine(Pulse());
    }

    /// <summary>
    /// Hide this instance.
    /// </summary>
    public void Hide()
    {
        StopAllCoroutines();
        // Coroutines stop first so Pulse cannot overwrite the restored size.
        mTransform.sizeDelta = defaultSize;
        mImage.enabled = false;
    }

    /// <summary>
    /// Pulse this instance.
    /// </summary>
    IEnumerator Pulse()
    {
        // Pulse starts from the recorded width, and the height is always set equal to it.
        float _newRad = defaultSize.x;
        bool isIncreasing = true;

        while (true)
        {
            if (isIncreasing)
            {
                _newRad += step;
                _newRad = Mathf.Clamp(_newRad, minSize, maxSize);
            }
            else
            {
                _newRad -= step;
                _newRad = Mathf.Clamp(_newRad, minSize, maxSize);
            }

            mTransform.sizeDelta = new Vector2(_newRad, _newRad);

            // Reaching either bound reverses direction; e.g. starting at 100 with step 5, min 80
            // and max 120 gives 105, 110, 115, 120, then 115 down to 80, then up again.
            if (_newRad >= maxSize || _newRad <= minSize)
            {
                isIncreasing = !isIncreasing;
            }

            yield return mFixedUpdate;
        }
    }

}
