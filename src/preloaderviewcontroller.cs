/*
 * Keeps a single instance that shows connection and GPS error dialogs over a tint: ShowDialog
 * turns the tint on, and each dialog's OnHide handler turns it off.
 */
using UnityEngine;
using UnityEngine.UI;

public class preloaderviewcontroller : MonoBehaviour {


    private static preloaderviewcontroller _instance;
    [SerializeField]
    [Header("Panels")]
    GameObject tint;

    [Header("UI Elements")]
    [SerializeField]
    private Dialog notConnectionWindow;

    [SerializeField]
    private Dialog noGPSWindow;

    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
        else
        {
            Destroy(gameObject);
        }       
    }

    public static preloaderviewcontroller GetInstance()
    {
        return _instance;
    }


    public void SetTintPanelVisibility(bool visible)
    {
        tint.SetActive(visible);
    }

    internal void ShowNoConnectionDialog(string errorCode)
    {
        (notConnectionWindow as AlertDialog).SetMessageLocalizedText(errorCode + _define.androidCode);
        (notConnectionWindow as AlertDialog).SetButtonsText(_define.notAvailableButtonText + _define.androidCode, "");
        // OnHide is assigned with =, so it replaces any earlier handler and repeated calls leave
        // only one.
        notConnectionWindow.OnHide = () =>
        {
            SetTintPanelVisibility(false);
        };
        ShowDialog(notConnectionWindow);
    }
    /// <summary>
    /// The OK action opens the offline page through SocialController, and the message is the bare
    /// error code, without the androidCode suffix the connection dialog adds.
    /// </summary>
    internal void ShowDontHaveGPSDialog(string errorCode)
    {
        (noGPSWindow as AlertDialog).SetMessageLocalizedText(errorCode);
        (noGPSWindow as AlertDialog).OkAction = SocialController.GetInstance().GoToCatsOfflinePage; 
        noGPSWindow.OnHide = () =>
        {
            SetTintPanelVisibility(false);
        };
        ShowDialog(noGPSWindow);
    }

    private void ShowDialog(Dialog dialog)
    {
        SetTintPanelVisibility(true);
        dialog.Show();
    }
}
