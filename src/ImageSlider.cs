/*
 * Drives a filled Image as a progress bar: RecalculateValue divides a raw value by the stored
 * default, while SetValue takes a fraction directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageSlider : MonoBehaviour 
{
	public RectTransform backGround;
	public Image fillImage;

	private float mDefaultValue;
	private float mDefaultWidth;

	void Awake ()
	{

	}
	
	void Start ()
	{

	}

	public void SetDefaultValue(float value)
	{
		mDefaultValue = value;
	}

	public void SetDefault()
	{
		fillImage.fillAmount = 0f;
	}

	public void RecalculateValue(float value)
	{
		// Example: default 200 and value 50 give a fill of 0.25; SetDefaultValue must run first,
		// since a default of 0 yields a non-finite fill.
		fillImage.fillAmount = value / mDefaultValue;
	}
	
	public void SetValue(float value)
	{
		fillImage.fillAmount = value;
	}
	
	public void SetBackgroundColor(string color){}
	
	public void SetFillColor(string color){
		Color newCol = new Color();
		// The parse result is ignored, so the fill colour is replaced even when the string is not
		// a valid HTML colour.
		ColorUtility.TryParseHtmlString(color, out newCol);
		fillImage.color = newCol;
	}
}
