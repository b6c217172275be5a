/*
 * A dialog with a message and optional OK and Cancel labels, resolved through Localizator except
 * in SetMessageText. Each button callback is cleared after it fires, so one assignment runs at
 * most once. OK and Cancel then close the dialog through the inherited Hide.
 */
using UnityEngine;


public class AlertDialog : Dialog
{

	[SerializeField]
	private LocalizedText selfText;
	
	[SerializeField]
	private LocalizedText buttonOkText;
	[SerializeField]
	private LocalizedText buttonCancelText;
	
	public System.Action OkAction;
	public System.Action CancelAction;
	public System.Action OnClickAction;

	public void SetMessageText(string text)
	{
		selfText.text = text;
	}
	
	public void SetMessageLocalizedText(string text)
	{
		selfText.text = Localizator.GetTextValue(text);
	}
	
	public void SetButtonsText(string okText, string cancelText)
	{
		if(buttonOkText!=null)
			buttonOkText.text = Localizator.GetTextValue(okText);
		if(buttonCancelText!=null)
			buttonCancelText.text = Localizator.GetTextValue(cancelText);
	}
	
	public void OnOkClick()
	{
		if(OkAction!=null)
			OkAction();
		OkAction=null;
		Hide();
	}
	
	public void OnCancelClick()
	{
		if(CancelAction!=null)
			CancelAction();
		CancelAction=null;
		Hide();
	}
	
	/// <summary>
	/// Runs and clears OnClickAction but leaves the dialog open, unlike the OK and Cancel handlers.
	/// </summary>
	public void OnClick()
	{
		if(OnClickAction!=null)
			OnClickAction();
		OnClickAction=null;
	}
	
	/// <summary>
	/// Clears only the OK and Cancel callbacks; OnClickAction and the base OnShowed and OnHide are
	/// left as they are.
	/// </summary>
	public override void SetDefault ()
	{
		CancelAction=null;
		OkAction=null;
	}
	
	/// <summary>
	/// The generic Dialog action becomes the OK callback.
	/// </summary>
	public override void SetAction (System.Action action)
	{
		OkAction=action;
	}
}
