/*
 * Shows the player-name entry window and its name-already-used warning. OnEnable sets the
 * localized placeholder and shows or hides the warning from the isUsed field. Init does the same
 * from its argument and, when that is true, clears the input and hides the warning after three
 * seconds. CheckName opens the window for choosing the player's sex.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Parse;
using UnityEngine.UI;
using Newtonsoft.Json;

public class PlayerLoginWindow : MonoBehaviour {

    [SerializeField]
    private Text playerNameFieldText;

    [SerializeField]
    private InputField playerNameField;

    [SerializeField]
    private GameObject alreadyUsedNameLabel;

    public bool isUsed = false;

    void OnEnable()
    {
        // user_name_stub is the localization key for the placeholder text.
        playerNameFieldText.text = Localizator.GetTextValue("user_name_stub");
        alreadyUsedNameLabel.SetActive(isUsed);
    }

    /// <summary>
    /// Init the specified isUsed.
    /// </summary>
    /// <param name="isUsed">If set to <c>true</c> is used.</param>
    public void Init(bool isUsed)
    {
        alreadyUsedNameLabel.SetActive(isUsed);

        if (isUsed)
        {
            // HidePlayerNameLabel is called by name after 3 seconds, so it must keep its name.
            Invoke("HidePlayerNameLabel", 3f);
            playerNameField.text = string.Empty;
            isUsed = false;
        }
    }

    /// <summary>
    /// Checks the name.
    /// </summary>
    public void CheckName()
    {
        UIController.GetInstance().ShowChoosePlayerSexWindow(false, true);
    }

    public void HidePlayerNameLabel()
    {
        alreadyUsedNameLabel.SetActive(false);
    }
}
