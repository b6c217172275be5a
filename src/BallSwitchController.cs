using System;
using UnityEngine;

/// <summary>
/// The WOOL / SILVER / GOLD choice in the game view. Its buttons show only while it runs, and not
/// while a ball is in flight.
/// </summary>
public class BallSwitchController : MonoBehaviour
{
    private static BallSwitchController _instance;

    [SerializeField]
    private GameObject buttons;

    public Action OnTypeSelected;

    private bool isRunning = false;

    private void Awake()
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

    public static BallSwitchController GetInstance()
    {
        return _instance;
    }

    public void Run()
    {
        isRunning = true;
        ShowButtons();
    }

    public void Stop()
    {
        isRunning = false;
        HideButtons();
    }

    public void ShowButtons()
    {
        if (isRunning)
            buttons.SetActive(true);
    }

    public void HideButtons()
    {
        buttons.SetActive(false);
    }

    /// <summary>
    /// The buttons pass the BallType as an int. The ball behind the guard is replaced by one of
    /// the chosen kind.
    /// </summary>
    public void OnTypeButtonClick(int type)
    {
        StaticData.gameInfo.currentBall = (BallType)type;
        ThrowController.GetInstance().DestroyBall();
        ThrowController.GetInstance().CreateBall();

        if (OnTypeSelected != null)
            OnTypeSelected();
    }
}
