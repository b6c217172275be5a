using System.Collections;
using UnityEngine;

/// <summary>
/// Cooldown of the free coins for a video, counted from gameInfo.freeMoneyTick, the time the last
/// free coins were taken. One per scene that offers them; it shows the countdown, then the free
/// button, on the view that State chooses.
/// </summary>
public class FreeCoinsController : MonoBehaviour
{
    private static FreeCoinsController _instance;

    // seconds
    private const int coolDownTime = 600;

    /// <summary>
    /// PLAYER_MENU: FreeCoinsPlayerUI on the map; MENU: FreeCoinsMenuUI in the main menu. A scene
    /// that holds only the other view shows on that one.
    /// </summary>
    public GameState State { get; set; }

    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    public static FreeCoinsController GetInstance()
    {
        return _instance;
    }

    private void Start()
    {
        StartCoroutine(ShowTime());
    }

    public bool IsAvailable()
    {
        return ConnectionManager.GetTime() - StaticData.gameInfo.freeMoneyTick >= coolDownTime;
    }

    public void StartTimer()
    {
        StaticData.gameInfo.freeMoneyTick = (int)ConnectionManager.GetTime();
        StaticData.SaveData();
        StopAllCoroutines();
        StartCoroutine(ShowTime());
    }

    IEnumerator ShowTime()
    {
        while (!IsAvailable())
        {
            int left = (int)(coolDownTime - (ConnectionManager.GetTime() - StaticData.gameInfo.freeMoneyTick));
            if (IsMenuView())
                FreeCoinsMenuUI.GetInstance().UpdateInfo(left / 60, left % 60);
            else
                FreeCoinsPlayerUI.GetInstance().UpdateInfo(left / 60, left % 60);
            yield return new WaitForSeconds(_define.timeStep);
        }
        if (IsMenuView())
            FreeCoinsMenuUI.GetInstance().Activate();
        else
            FreeCoinsPlayerUI.GetInstance().Activate();
    }

    private bool IsMenuView()
    {
        return State == GameState.MENU ? FreeCoinsMenuUI.GetInstance() != null : FreeCoinsPlayerUI.GetInstance() == null;
    }
}
