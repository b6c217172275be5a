/*
 * A Text that, on ShowText, jumps to a start point, eases towards a destination, then fades out
 * and fires OnFaded. Move hands off to ShowFade once the text is within offset of the target on
 * both axes. Disabling resets position and alpha so the text can be reused.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FadeText : Text
{
	public float offset;
	
	public System.Action OnFaded;
	
	private RectTransform mTransform;
	private Vector2 mDestPoint;
	private Vector3 mDefaultPos;
	
	void Awake(){
		mTransform = GetComponent<RectTransform>();
		mDefaultPos = mTransform.position;
	}
	
	/// <summary>
	/// Resets only when the object is deactivated with the component still enabled, returning it to
	/// its Awake position with zero alpha.
	/// </summary>
	void OnDisable(){
		if(enabled){
			mTransform.position = mDefaultPos;
			color = new Color(color.r,color.g,color.b,0f);
		}
	}
	
	public void ShowText(string msg, Vector3 beginPos, Vector3 destPos){
		mTransform.position = beginPos;
		mDestPoint = destPos;
		text = msg;
		
		// Any running move or fade is stopped first; coroutines cannot start on an inactive
		// object, so nothing animates then.
		StopAllCoroutines();
		if(gameObject.activeSelf)
			StartCoroutine(Move());
	}
	
	void Hide(){
		gameObject.SetActive(false);
	}
	
	IEnumerator Move(){
		color = new Color(color.r,color.g,color.b,1f);
		while(true){
			// Arrival only checks that both coordinates have reached the destination minus offset,
			// so it assumes movement towards larger x and y.
			if(mTransform.position.x >= (mDestPoint.x - offset) && mTransform.position.y >= (mDestPoint.y - offset)){
				StartCoroutine(ShowFade());
				break;
			}
			Vector2 _pos;
            // Each step covers a fraction of the remaining gap, e.g. a deltaTime of 0.02 moves it
            // 10% of the way, giving an ease-out; z is forced to 0.
            _pos.x = Mathf.Lerp(mTransform.position.x, mDestPoint.x, Time.deltaTime * 5f);
            _pos.y = Mathf.Lerp(mTransform.position.y, mDestPoint.y, Time.deltaTime * 5f);
			mTransform.position = new Vector3(_pos.x,_pos.y,0f);
			yield return new WaitForFixedUpdate();
		}
	}
	
	IEnumerator ShowFade(){
		float currAlpha = 1f;
		color = new Color(color.r,color.g,color.b,currAlpha);
		while(true){
			if(color.a <= 0)
			{
				if(OnFaded != null)
					OnFaded();
				break;
			}
			
			// Alpha drops by 2 per second, so the fade lasts about half a second; OnFaded fires on
			// the check after alpha reaches zero or below.
			currAlpha -= Time.deltaTime * 2f;
			color = new Color(color.r,color.g,color.b,currAlpha);
			yield return new WaitForFixedUpdate();
		}
			
	}
}
