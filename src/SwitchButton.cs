/*
 * A toggle Button: each click flips the state, swaps the sprite and reports the new state through
 * OnSwitchState; SwitchState sets the state without notifying.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwitchButton :Button
{
	public Sprite generalState;
	public Sprite pressedState;
	
	public System.Action<bool> OnSwitchState;
	
	bool mState = false;
	
	void Awake()
	{
		onClick.AddListener(()=>{
			mState = !mState;
			SwitchState(mState);
			if(OnSwitchState!=null)
				OnSwitchState(mState);
		});
	}
	
	public void SwitchState(bool isPressed){
		if(isPressed)
			image.sprite = generalState;
		else
			image.sprite = pressedState;
		mState = isPressed;
	}
}
