/*
 * Drives a one-time tutorial as a step machine held in currStep. Run, CheckState and callbacks
 * from other controllers change the step and then fire OnStepChanged. HandleStepChange maps the
 * new step to a show or hide method, and some of those methods set the next step and fire again
 * themselves. Run advances from INIT, HIDE_GAME_ARROW and HIDE_LURE, while CheckState advances on
 * clicks and catches. Almost every action is gated on StaticData.tutorial, and EndTutorial clears
 * that flag and restores the hidden UI.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class TutorialController : MonoBehaviour
{
    private static TutorialController _instance;
    [Header("Tutorial components")]
    public AnimatedPlayer player;
    public RectTransform mapHand;
    public RectTransform gameHand;
    public GameObject gameDirArrow;
    public GameObject playerMenuButton;
    public GameObject backFromGameButton;
    public Camera mapCamera;
    public ClickController clickController;
    public GameObject createLureButton;
    public ButtonHighlightGroup playerChooseWindow;
    public GameObject ARButton;
    public GameObject screenShotButton;

    public float minScaleItem;
    public float maxScaleItem;
    /// <summary>
    /// Offset in world units added to the player's x and z when placing the tutorial cat.
    /// </summary>
    private float mOffset = 30;

    public Action OnMapPartEnded;

    public Action OnEnded;

    /// <summary>
    /// Tutorial logic variables
    /// </summary>
    private SpawnedItem tutorialCat;
    /// <summary>
    /// Defaults to NONE, which Run ignores, so LoadState must set INIT before Run can start the
    /// sequence.
    /// </summary>
    private StepState currStep;

    Action OnStepChanged;


    /// <summary>
    /// Only the first instance becomes the singleton and subscribes HandleStepChange; later
    /// instances destroy their own GameObject.
    /// </summary>
    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            OnStepChanged += HandleStepChange;
        }
        else
            Destroy(gameObject);
    }

    public static TutorialController GetInstance()
    {
        return _instance;
    }

    public void LoadState()
    {
        currStep = StepState.INIT;
    }

    public void SaveState()
    {
    }

    public void Run()
    {

        // The begin event is logged on every call, whatever the current step.
        Dictionary<string, object> actionparams = new Dictionary<string, object>();
        actionparams.Add(_define.tutorialBeginKey, true);

        Analytics.LogEvent(_define.tutorialActionKey, actionparams);

        // Run starts the tutorial from INIT and resumes it after the game-arrow and lure phases.
        // It does nothing in any other step.
        switch (currStep)
        {
            case StepState.INIT:
                {
                    currStep = StepState.SHOW_CHOOSE_PLAYER;
                    OnStepChanged();
                    break;
                }
            case StepState.HIDE_GAME_ARROW:
                {
                    currStep = StepState.SHOW_LURE_INFO;
                    OnStepChanged();
                    break;
                }

            case StepState.HIDE_LURE:
                {
                    currStep = StepState.SHOW_FINAL_INFO;
                    OnStepChanged();
                    break;
                }
        }
    }

    public void CheckState()
    {
        // CheckState is subscribed to item clicks and object catches and stays subscribed. Steps
        // not listed here are ignored, so those events only advance the tutorial when it is in a
        // matching step.
        if (StaticData.tutorial)
        {
            switch (currStep)
            {
                case StepState.SHOW_CAT:
                    {
                        currStep = StepState.HIDE_CAT;
                        OnStepChanged();
                        break;
                    }
                case StepState.SHOW_GAME_ARROW:
                    {
                        currStep = StepState.HIDE_GAME_ARROW;
                        OnStepChanged();
                        break;
                    }
                case StepState.SHOW_LURE_INFO:
                    {
                        currStep = StepState.SHOW_LURE;
                        OnStepChanged();
                        break;
                    }
                case StepState.SHOW_LURE:
                    {
                        currStep = StepState.CLICK_LURE;
                        OnStepChanged();
                        break;
                    }
                case StepState.SHOW_FINAL_INFO:
                    {
                        currStep = StepState.END;
                        OnStepChanged();
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// Dispatches the step already written into currStep. Several handlers set a further step and
    /// fire OnStepChanged again, which re-enters this method.
    /// </summary>
    private void HandleStepChange()
    {
        if (StaticData.tutorial)
        {
            switch (currStep)
            {
                case StepState.INIT:
                    {
                        break;
                    }
                case StepState.SHOW_CHOOSE_PLAYER:
                    {
                        ShowPlayerChoose();
                        break;
                    }
                case StepState.SHOW_CAT:
                    {
                        ShowMapPart();
                        break;
                    }
                case StepState.HIDE_CAT:
                    {
                        HideMapPart();
                        break;
                    }
                case StepState.SHOW_GAME_ARROW:
                    {
                        ShowGamePart();
                        break;
                    }
                case StepState.HIDE_GAME_ARROW:
                    {
                        HideGamePart();
                        break;
                    }
                case StepState.SHOW_LURE_INFO:
                    {
                        UIController.GetInstance().ShowTutorialHintInfo(_define.tutorialLureLabel);
                        break;
                    }
                case StepState.SHOW_LURE:
                    {
                        ShowLure();
                        break;
                    }
                case StepState.CLICK_LURE:
                    {
                        ClickLure();
                        break;
                    }
                case StepState.HIDE_LURE:
                    {
                        HideLure();
                        break;
                    }
                case StepState.SHOW_FINAL_INFO:
                    {
                        ShowFinalPart();
                        break;
                    }
                case StepState.END:
                    {
                        EndTutorial();
                        break;
                    }
            }
        }
    }

    public void ShowPlayerChoose()
    {
        if (StaticData.tutorial)
        {
            Analytics.LogEvent(_define.choosePersWindowShowed, null);
            UIController.GetInstance().ShowChoosePlayerSexWindow(true, false);

            // A new handler is added each time this runs. On approval it moves to SHOW_CAT, which
            // spawns the cat, and then activates the player.
            playerChooseWindow.OnApproved += () =>
            {
                currStep = StepState.SHOW_CAT;
                OnStepChanged();
                player.SetActive();
            };
        }
    }

    public void ShowMapPart()
    {
        if (StaticData.tutorial)
        {
            // Both branches take the step being shown as a precondition, so calling this in any
            // other step does nothing.
            if (currStep == StepState.SHOW_CAT)
            {
                // The map is treated as the x/z ground plane. A player at (100, 0, 50) puts the
                // cat at (130, 80).
                Vector2 pos = new Vector2(player.GetTransform().position.x + mOffset, player.GetTransform().position.z + mOffset);

                // The null check stops a second cat, a second click subscription and a second
                // blink from being created if this step fires again.
                if (tutorialCat == null)
                {
                    tutorialCat = ObjectGenerator.GetInstance().GenerateBeginCat(pos);
                    clickController.OnItemClicked += CheckState;
                    StartCoroutine(BlinkItem(tutorialCat.transform));
                    // The player menu stays hidden until EndTutorial turns it back on.
                    playerMenuButton.SetActive(false);
                }
            }

            if (currStep == StepState.SHOW_LURE)
            {
                createLureButton.SetActive(true);
                StartCoroutine(BlinkRectItem(createLureButton.transform, 0.9f, 1.1f));
            }
        }
    }

    void HideMapPart()
    {
        if (tutorialCat != null && StaticData.tutorial)
        {
            StopCoroutine("BlinkItem");
            Destroy(tutorialCat.gameObject);

            // Moves straight on to the game part without waiting for Run or CheckState.
            currStep = StepState.SHOW_GAME_ARROW;
            OnStepChanged();
        }
    }

    public void ClickLure()
    {
        // Does nothing while Decoy reports a lure as active.
        if (StaticData.tutorial && !Decoy.GetInstance().IsLureActive())
        {
            StopAllCoroutines();
            // Stopping all coroutines leaves the button at whatever scale the blink had reached,
            // so it is reset to normal size.
            createLureButton.transform.localScale = Vector3.one;

            Decoy.GetInstance().CreateLure(false);
            // If the lure expires while the game view is showing, only the step is set and no
            // handler fires, so a later Run picks up HIDE_LURE. Outside the game view the final
            // info is shown at once.
            Decoy.GetInstance().OnLureExpired += () =>
            {
                if (CameraSceneController.GetInstance().State == GameState.GAME_VIEW)
                {
                    currStep = StepState.HIDE_LURE;
                }
                else
                {
                    currStep = StepState.SHOW_FINAL_INFO;
                    OnStepChanged();
                }
            };
        }
    }

    void ShowLure()
    {
        if (StaticData.tutorial)
        {
            // Gives the player exactly one lure, stored in the encoded form that the lure count
            // field uses, then refreshes the map UI so the button reflects it.
            Player.Instance.GetInfo().lureCount = Base64Xor.Encode("1");
            Map.MapViewController.GetInstance().UpdatePlayerInfo();

            createLureButton.SetActive(true);
            StartCoroutine(BlinkRectItem(createLureButton.transform, 0.9f, 1.1f));
        }
    }

    void HideLure()
    {
        currStep = StepState.SHOW_FINAL_INFO;
        OnStepChanged();
    }

    public void ShowGamePart()
    {
        if (StaticData.tutorial)
        {
            UIController.GetInstance().ShowTutorialPanel();
            gameHand.gameObject.SetActive(true);
            StartCoroutine(MoveItem(gameHand));
            gameDirArrow.SetActive(true);
            // The back, screenshot and AR buttons are hidden so the player must catch an object;
            // EndTutorial re-enables them.
            backFromGameButton.SetActive(false);
            screenShotButton.SetActive(false);
            ARButton.SetActive(false);

            // Catching an object calls CheckState, which moves SHOW_GAME_ARROW to HIDE_GAME_ARROW.
            ObjectCatchController.GetInstance().OnObjectCatched += CheckState;
        }
    }

    void HideGamePart()
    {
        if (StaticData.tutorial)
        {
            StopAllCoroutines();
            gameHand.gameObject.SetActive(false);
            gameDirArrow.SetActive(false);
        }
    }

    public void ShowFinalPart()
    {
        if (StaticData.tutorial)
        {
            UIController.GetInstance().ShowTutorialEndedWindow();
        }
    }

    void EndTutorial()
    {

        Dictionary<string, object> actionparams = new Dictionary<string, object>();
        actionparams.Add(_define.tutorialEndedKey, true);

        Analytics.LogEvent(_define.tutorialActionKey, actionparams);

        playerMenuButton.SetActive(true);
        backFromGameButton.SetActive(true);
        screenShotButton.SetActive(true);
        ARButton.SetActive(true);
        // The tutorial flag is cleared and saved, so every gated method in this class becomes a
        // no-op from here on.
        StaticData.tutorial = false;
        StaticData.SaveData();

        Dordevel.Dordevel.getInstance().Init(true, true);

        StaticData.isBannerRequested = true;

        // OnEnded is optional, so it is only invoked when something has subscribed.
        if (OnEnded != null)
            OnEnded();
    }

    IEnumerator MoveItem(RectTransform trans)
    {
        Vector2 beginPos = new Vector2(0.0f, -300.0f);
        Vector2 endPos = new Vector2(0.0f, 0.0f);
        Vector2 offset = new Vector2(0.0f, 2f);
        trans.anchoredPosition = beginPos;
        bool isMovingUp = false;

        while (true)
        {
            // Starts at y = -300 with isMovingUp false, so the first check flips it upward. At 2
            // units per fixed step, the hand reaches y = 0 after 150 steps, then reverses and
            // bounces between the two ends.
            if (trans.anchoredPosition.y >= endPos.y || trans.anchoredPosition.y <= beginPos.y)
                isMovingUp = !isMovingUp;

            if (isMovingUp)
                trans.anchoredPosition += offset;
            else
                trans.anchoredPosition -= offset;

            // The loop never ends by itself; it runs until StopAllCoroutines is called in
            // HideGamePart or ClickLure.
            yield return new WaitForFixedUpdate();
        }
    }

    IEnumerator BlinkItem(Transform item)
    {
        // Only x and z scale change, by 0.1 per fixed step, between minScaleItem and maxScaleItem.
        // Growth starts first unless the starting x scale is already at a bound.
        Vector3 _step = new Vector3(0.1f, 0.0f, 0.1f);
        bool isGrowing = true;

        while (true)
        {
            // A destroyed item compares equal to null in Unity, which ends the coroutine once the
            // cat is removed.
            if (item != null)
            {
                if (item.localScale.x >= maxScaleItem || item.localScale.x <= minScaleItem)
                    isGrowing = !isGrowing;

                if (isGrowing)
                    item.localScale += _step;
                else
                    item.localScale -= _step;

                yield return new WaitForFixedUpdate();
            }
            else
                break;
        }
    }

    IEnumerator BlinkRectItem(Transform item, float minScale, float maxScale)
    {
        // A scale of 1 grows by 0.01 per fixed step to about 1.1 in ten steps, then shrinks to
        // about 0.9 in about twenty, pulsing x and y only.
        Vector3 _step = new Vector3(0.01f, 0.01f, 0.0f);
        bool isGrowing = true;

        while (true)
        {
            if (item != null)
            {
                if (item.localScale.x >= maxScale || item.localScale.x <= minScale)
                    isGrowing = !isGrowing;

                if (isGrowing)
                    item.localScale += _step;
                else
                    item.localScale -= _step;

                yield return new WaitForFixedUpdate();
            }
            else
                break;
        }
    }

    /// <summary>
    /// Tutorial logic
    /// </summary>
    enum StepState
    {
        NONE,
        INIT,
        SHOW_COMICS,
        SHOW_NPC_CHOOSE_PLAYER,
        SHOW_CHOOSE_PLAYER,
        SHOW_CAT,
        HIDE_NPC_CATCH_CAT,
        HIDE_CAT,
        SHOW_GAME_ARROW,
        HIDE_GAME_ARROW,
        SHOW_LURE_INFO,
        SHOW_LURE,
        CLICK_LURE,
        HIDE_LURE,
        SHOW_FINAL_INFO,
        END
    }
}
