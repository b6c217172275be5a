/*
 * Logs an analytics event each time State is assigned, choosing the event key from the new state.
 * Awake keeps a single instance.
 */
using UnityEngine;

public class GameAnalyticsManager : MonoBehaviour
{
    private static GameAnalyticsManager _instance;

    private GameState _state;

    public GameState State
    {
        get { return _state; }
        // Every assignment logs an event, including one that repeats the current value.
        set
        {
            _state = value;
            SendAnalytics();
        }
    }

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

    public static GameAnalyticsManager GetInstance()
    {
        return _instance;
    }

    private void SendAnalytics()
    {
        switch (_state)
        {
            // MENU logs the same key as PLAYER_MENU. Any state not listed in this switch logs
            // nothing.
            case GameState.MENU:
                  Analytics.LogEvent(_define.playerMenuActionKey);
                break;
            case GameState.MAP_VIEW:
				Analytics.LogEvent(_define.mapActionKey);
                break;
            case GameState.GAME_VIEW:
                Analytics.LogEvent(_define.gameScreenActionKey);
                break;
            case GameState.PLAYER_MENU:
                Analytics.LogEvent(_define.playerMenuActionKey);
                break;
            case GameState.SHOP_VIEW:
                Analytics.LogEvent(_define.playerShopActionKey);
                break;
            case GameState.COLLECTION_VIEW:
                Analytics.LogEvent(_define.catCollectionActionKey);
                break;
            case GameState.WHEEL_OF_FORTUNE:
                Analytics.LogEvent(_define.wheelActionKey);
                break;
        }
    }
}
