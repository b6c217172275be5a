/*
 * Tracks which map tile lies under the player and toggles the player's detection area and icon.
 * CheckPosition casts a ray straight down and compares the tile it finds with the world's center
 * tile. It raises OnTileChanged when the two differ and OnTileNotFounded when no map is hit, and
 * raises nothing until the world reports isInited. SetActive and SetInActive switch the detection
 * area on and off.
 */
using System.Linq;
using UnityEngine.SceneManagement;
using UnityEngine;
using DynamicMapGenerator;
using Map;
using System;

public class AnimatedPlayer : MonoBehaviour
{
    private Rigidbody mBody;
    private Transform mTransform;
    public System.Action OnTileChanged;
    public System.Action OnTileNotFounded;
    /// <summary>
    /// Straight down, used by CheckPosition for its 100-unit ray.
    /// </summary>
    private Vector3 mRayDirection = new Vector3(0, -1, 0);
    private RaycastHit[] mInfo;

    [SerializeField]
    private GameObject detectArea;

    [SerializeField]
    private SwitchableIcon playerIcon;

    /// <summary>
    /// Awake this instance.
    /// </summary>
    private void Awake()
    {
        mTransform = transform;
        // The detection area stays off until SetActive is called.
        SetInActive();
    }

    /// <summary>
    /// Gets the transform.
    /// </summary>
    /// <returns>The transform.</returns>
    public Transform GetTransform()
    {
        return mTransform;
    }

    public Action OnSetActive;

    public void SetActive()
    {
        detectArea.SetActive(true);

        if (OnSetActive != null)
            OnSetActive();

        // The icon sprite is chosen by indexing StaticData.PlayerIconImages with the player's sex
        // value.
        playerIcon.ChangeImage(StaticData.PlayerIconImages[Player.Instance.GetInfo().sex]);
    }

    public void SetInActive()
    {
        detectArea.SetActive(false);

    }

    private void Restart()
    {
        SceneManager.LoadScene("preloading");
    }

    /// <summary>
    /// Checks the position.
    /// </summary>
    public void CheckPosition()
    {
        // Outside the tutorial, a lost connection shows an alert whose button reloads the
        // preloading scene; the tile check below still runs.
        if (!ConnectionManager.CheckInternetConnection() && !StaticData.tutorial)
        {
            UIController.GetInstance().ShowAlertWindow(
            () => Restart(),
            "checkConPopup",
            "restart_game");
        }

        mInfo = Physics.RaycastAll(mTransform.position, mRayDirection, 100f);

        // Only hits tagged with _define.mapTag count as map tiles.
        bool isFindedAnyMaps = mInfo.Where(x => x.collider.tag == _define.mapTag).Count() != 0;

        if (isFindedAnyMaps && World.GetInstance().isInited)
        {
            // The tile is the Tile component on the parent of the first tagged hit in the returned
            // array.
            Tile curTile = mInfo.Where(x => x.collider.tag == _define.mapTag).First().transform.parent.GetComponent<Tile>();

            // Equal IDs mean the player is still on the center tile, so nothing is raised.
            if (curTile.ID != World.GetInstance().GetCenterTileID())
            {

                if (OnTileChanged != null)
                    OnTileChanged();
            }
        }
        else if(World.GetInstance().isInited)
        {
            if (OnTileNotFounded != null)
                OnTileNotFounded();
        }
    }
}
