/*
 * Controls a cat shown as a UI image with a speech text. Init picks the cat's sprite by ID and
 * turns on its Animator. Catch stops the animation and runs a coroutine that fades the image out,
 * swaps in the caught sprite and fades it back in before raising OnCatched. Escape stops any
 * running coroutine, so a fade in progress never reports a catch, and raises OnEscaped. Laugh and
 * Miss show localized text that HideText clears after a delay.
 */
using Map;
using System;
using DynamicMapGenerator;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AnimatedCat : MonoBehaviour {

    [SerializeField]
    private Text verbalText;

    public Action OnEscaped;
    public Action OnCatched;
    private RectTransform mTransform;
    private Animator mAnim;
    private Image mImage;
    private Vector2 escapeDir;

    private Vector2 screenBorder = new Vector2(360, 640); // CONSTANT

    /// <summary>
    /// Awake this instance.
    /// </summary>
    private void Awake()
    {
        mTransform = GetComponent<RectTransform>();
        mImage = GetComponent<Image>();
        mAnim = GetComponent<Animator>();
    }
    /// <summary>
    /// Fill this instance with data.
    /// </summary>

    public void Init(int ID)
    {
        // ID indexes StaticData.CatImages directly, so it must be a valid index into that
        // collection.
        mImage.sprite = StaticData.CatImages[ID];
        
        if (!mAnim.enabled) {
            mAnim.enabled = true;
        }
    }

    public void SetPosition(Vector2 pos) {
        mTransform.anchoredPosition = pos;
        // Placing the cat also restarts its Animator, which Catch turns off.
        mAnim.enabled = true;
    }

    public void Catch() 
    {
        mAnim.enabled = false;
        // Stopping first keeps two fade coroutines from changing the alpha at once.
        StopAllCoroutines();
        StartCoroutine(Catch(StaticData.CatImages[-1]));
    }

    public void Escape()
    {
        // Stopping coroutines cancels a catch fade before it can raise OnCatched.
        StopAllCoroutines();

        if (OnEscaped != null)
            OnEscaped();
    }

    public void Laugh()
    {
        // Random.Range with ints excludes the upper bound, so the keys run from cat_1 to cat_10.
        verbalText.text = Localizator.GetTextValue("cat_"+UnityEngine.Random.Range(1, 11));
        verbalText.gameObject.SetActive(true);
        // HideText is invoked by name after 1.5 seconds.
        Invoke("HideText", 1.5f);
    }

	public void Miss()
	{
		// Same display path as Laugh, but with a fixed key and a shorter 0.5 second display.
		verbalText.text = Localizator.GetTextValue(_define.missText);
		verbalText.gameObject.SetActive(true);
		Invoke("HideText", 0.5f);
	}

    private void HideText() 
    {
        verbalText.gameObject.SetActive(false);
    }

	/// <summary>
	/// Gets the position.
	/// </summary>
	/// <returns>The position.</returns>
	public Vector3 GetPosition()
	{
		// Returns the world position of the RectTransform, not its anchoredPosition.
		return mTransform.position;
	}

	/// <summary>
	/// Rotates to camera.
	/// </summary>
	/// <param name="rot">Rot.</param>
	public void RotateToCam(Quaternion rot)
	{
		mTransform.localRotation = rot;
	}

    /// <summary>
    /// Move this instance.
    /// </summary>
    IEnumerator Move(Vector2 pos)
    {

        while (true)
        {
            if (Math.Abs(mTransform.anchoredPosition.x) >= screenBorder.x
                || Math.Abs(mTransform.anchoredPosition.y) >= screenBorder.y)
            {
                if (OnEscaped != null)
                    OnEscaped();

                break;
            }
            else
            {
                Vector2 newPos = new Vector2();

                newPos.x = Mathf.Lerp(mTransform.anchoredPosition.x, pos.x, Time.deltaTime * 2);
                newPos.y = newPos.x / 3;

                mTransform.anchoredPosition = newPos;
            }

            yield return new WaitForFixedUpdate();
        }
    }

    /// <summary>
    /// Catch the specified catchSprite.
    /// </summary>
    /// <param name="catchSprite">Catch sprite.</param>
    IEnumerator Catch(Sprite catchSprite)
    {
        // Alpha changes by 0.05 per fixed step. From full opacity the fade-out takes about 20
        // steps, and the fade-in takes about 18 more to pass 0.9.
        float _step = 0.05f;

        while (true)
        {
            // Done once the caught sprite is in place and nearly opaque; alpha is then snapped to
            // exactly 1.
            if (mImage.color.a >= 0.9f && mImage.sprite == catchSprite)
            {
                mImage.color = new Color(mImage.color.r, mImage.color.g, mImage.color.b, 1);

                if (OnCatched != null)
                    OnCatched();

                break;
            }
            else if (mImage.sprite != catchSprite)
            {
                mImage.color = new Color(mImage.color.r, mImage.color.g, mImage.color.b, mImage.color.a - _step);

                // The sprite swaps only when the image is fully transparent, so the change itself
                // is not visible.
                if (mImage.color.a <= 0)
                {
                    mImage.sprite = catchSprite;
                }
            }
            else
            {
                // The caught sprite is already in place, so the image fades back in.
                mImage.color = new Color(mImage.color.r, mImage.color.g, mImage.color.b, mImage.color.a + _step);
            }

            yield return new WaitForFixedUpdate();
        }
    }
}
