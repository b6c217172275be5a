/*
 * Sets the same sprite on whichever of a SpriteRenderer or UI Image the object has, or on both.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwitchableIcon : MonoBehaviour
{
	
	SpriteRenderer selfRend;
	Image selfImage;
	
	void Awake(){
		selfRend = GetComponent<SpriteRenderer>();
		selfImage = GetComponent<Image>();
	}
	
	public void ChangeImage(Sprite picture){
		if(selfRend != null)
			selfRend.sprite = picture;
		if(selfImage != null)
			selfImage.sprite = picture;
	}
	
}
