/*
 * Fills the menu with the player's icon and name, then scales it in from zero or out to zero by
 * 0.05 on x and y each frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class PlayerMenuView : MonoBehaviour
{

	[SerializeField]
	Image playerIcon;
	[SerializeField]
	Text playerName;
	
	Vector3 step = new Vector3(0.05f,0.05f,0f);
	
	void FillInfo(){
		playerIcon.sprite = StaticData.PlayerIconImages[Player.Instance.GetInfo().sex];
		playerName.text = Player.Instance.GetInfo().name;
	}
	
	public void Show(){
		FillInfo();
		// The grow animation starts only if the menu was hidden; if it is already shown, Show just
		// refreshes the info.
		if(!gameObject.activeSelf){
			gameObject.SetActive(true);
			StartCoroutine(StartShow());
		}
	}
	
	public void Hide(){
		// Coroutines cannot start on an inactive hierarchy, so in that case the object is simply
		// deactivated.
		if(gameObject.activeInHierarchy)
			StartCoroutine(StartHide());
		else
			gameObject.SetActive(false);
	}
	
	IEnumerator StartShow(){
		transform.localScale = new Vector3(0f,0f,1f);
		while(true){
			// From zero in steps of 0.05 this takes about 20 frames; snapping to one absorbs float
			// drift.
			if(transform.localScale.x >= 1 || transform.localScale.y >= 1){
				transform.localScale = Vector3.one;
				break;
			}
			transform.localScale += step;
			yield return new WaitForEndOfFrame();
		}
	}
	
	IEnumerator StartHide(){
		transform.localScale = Vector3.one;
		while(true){
			// Shrinking mirrors the grow, and the object is deactivated only once the scale
			// reaches zero.
			if(transform.localScale.x <= 0 || transform.localScale.y <= 0){
				transform.localScale = Vector3.zero;
				gameObject.SetActive(false);
				break;
			}
			transform.localScale -= step;
			yield return new WaitForEndOfFrame();
		}
	}
}
