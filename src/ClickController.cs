using System;
using Map;
using UnityEngine;

/// <summary>
/// Taps on the map: the first item under the tap that lies in the player's detect area is taken.
/// A ball or coin goes to the player; a cat opens the catch view.
/// </summary>
public class ClickController : MonoBehaviour
{
    [SerializeField]
    private Camera mapCamera;

    public Action OnItemClicked;

    void Update()
    {
        // The lure step of the tutorial takes its map taps in CameraSceneController.
        if (!Input.GetMouseButtonDown(0) || (StaticData.tutorial && StaticData.lurepartutorial)
            || CameraSceneController.GetInstance().State != GameState.MAP_VIEW)
            return;

        RaycastHit[] hits = Physics.RaycastAll(mapCamera.ScreenPointToRay(Input.mousePosition), 500.0f);
        for (int i = 0; i < hits.Length; i++)
        {
            Catchable item = hits[i].collider.GetComponent<Catchable>();
            if (item != null && item.IsAvailable())
            {
                TakeItem(item);
                break;
            }
        }
    }

    private void TakeItem(Catchable item)
    {
        SpawnItemInfo info = item.GetItemInfo();

        if (item.itemType == SpawnItemType.CAT)
        {
            // The cat id is stored before the state change, so the game view starts with this cat.
            StaticData.gameInfo.currentCatId = info.itemId;
            CameraSceneController.GetInstance().State = GameState.GAME_VIEW;
        }
        else if (item.itemType == SpawnItemType.BALL)
        {
            // A ball item holds one ball of the kind in its itemId.
            BallType type = (BallType)info.itemId;
            int count = Convert.ToInt32(Base64Xor.Decode(Player.Instance.GetInfo().playerBalls[type])) + 1;
            Player.Instance.GetInfo().playerBalls[type] = Base64Xor.Encode(count.ToString());

            DailyQuestManager.GetInstance().ReceiveMsg(PlayerAction.FIND_BALL);
            AchievmentManager.GetInstance().ReceiveMsg(PlayerAction.FIND_BALL);
        }
        else if (item.itemType == SpawnItemType.MONEY)
        {
            // A coin item holds the number of coins in its itemId.
            int money = Convert.ToInt32(Base64Xor.Decode(Player.Instance.GetInfo().money)) + info.itemId;
            Player.Instance.GetInfo().money = Base64Xor.Encode(money.ToString());
            MapViewController.GetInstance().ShowMoneyNotification("+" + info.itemId, Input.mousePosition);

            DailyQuestManager.GetInstance().ReceiveMsg(PlayerAction.FIND_MONEY);
            AchievmentManager.GetInstance().ReceiveMsg(PlayerAction.FIND_MONEY);
        }

        // Raised before the item goes, so the tutorial still finds its cat.
        if (OnItemClicked != null)
            OnItemClicked();

        item.Catch();
        StaticData.SaveData();
    }
}
