/*
 * Show and Hide toggle the object and the shared UIController window tint, then fire OnShowed or
 * OnHide, clearing each callback after it runs.
 */
using UnityEngine;

public class Dialog : MonoBehaviour {
	
	public System.Action OnShowed;
	public System.Action OnHide;
	
	public virtual void Show(){
		if(UIController.GetInstance() != null)
			UIController.GetInstance().SetActiveWindowTint(true);
		gameObject.SetActive(true);
		if(OnShowed != null)
			OnShowed();
		OnShowed = null;
	}
	
	/// <summary>
	/// Hide also turns off the general tint, which Show never turns on.
	/// </summary>
	public virtual void Hide(){
		if(UIController.GetInstance() != null)
		{
			UIController.GetInstance().SetActiveWindowTint(false);
			UIController.GetInstance().SetActiveTint(false);
		}
		gameObject.SetActive(false);
		if(OnHide != null)
			OnHide();
		OnHide = null;
	}
	
	public virtual void SetDefault()
	{
		OnShowed = null;
		OnHide = null;
	}
	
	/// <summary>
	/// The base versions of these two do nothing; subclasses override them.
	/// </summary>
	public virtual void SetTitle(string msg){}
	
	public virtual void SetAction(System.Action action){}
}
