/*
 * Hidden at Awake; the button appears only when Init puts the see-also ad texture onto its image
 * material.
 */
using UnityEngine;
using UnityEngine.UI;

public class DordevelAdButton : MonoBehaviour
{

	[SerializeField]
	private Image buttonImage;
	
	[SerializeField]
	private Texture2D test;
	
	private Renderer mRend;

	void Awake ()
	{
		mRend = buttonImage.GetComponent<Renderer>();
		gameObject.SetActive(false);
	}

	public void Init ()
	{
		buttonImage.material.mainTexture = Dordevel.DordevelAds.seeAlsoButton.Texture;
		gameObject.SetActive(true);
	}
}
