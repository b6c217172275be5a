/*
 * Switches the visible scene between the map and the cat-catching game, with the State setter as
 * the only switch. Assigning GAME_VIEW hides the map objects and enables either the AR game scene
 * or the custom game scene, chosen by StaticData.AR_Enabled. Assigning MAP_VIEW turns both game
 * scenes off and the map back on. Each SetActive helper toggles its objects, records which camera
 * is active and runs or stops GameController and MapController. During the lure part of the
 * tutorial, Update turns a tap on an available cat into a switch to the game view.
 */
using System.Collections.Generic;
using UnityEngine;
using Map;
public class CameraSceneController : MonoBehaviour {

    /// <summary>
    /// The first instance to wake keeps this slot, and any later instance destroys its own
    /// GameObject in Awake.
    /// </summary>
    private static CameraSceneController _instance;

    [SerializeField]
    [Header("Objects needs activated for map")]
    public List<GameObject> mapObjects;

    [SerializeField]
    [Header("Objects needs activated for game")]
    private List<GameObject> gameObjects;

    [SerializeField]
    private GameObject CustomGameScene;
    [SerializeField]
    private GameObject ARGameScene;
    [SerializeField]
    private Camera mapCamera;
    [SerializeField]
    private Camera gameCamera;

    /// <summary>
    /// Only the initial value, with no setter side effects; the scene objects are first arranged
    /// when Init assigns State in Start.
    /// </summary>
    private GameState _state = GameState.MAP_VIEW;

    /// <summary>
    /// Holds no camera until Start; after that it is mapCamera or gameCamera, depending on which
    /// scene was activated last.
    /// </summary>
    private Camera mCamera;

    public GameState State
    {
        get
        {
            return _state;
        }

        set
        {
            _state = value;

            if (_state == GameState.GAME_VIEW)
            {
                if (UIController.GetInstance() != null)
                {
                    UIController.GetInstance().SetActiveUI(false);
                }

                // In the non-AR branch the AR scene is turned off before the custom scene is
                // turned on. This order matters because turning AR off calls GameController.Stop
                // and turning the custom scene on calls Run; reversed, the game would end up
                // stopped.
                SetActiveMapScene(false);
                if (StaticData.AR_Enabled)
                {
                    SetActiveGameScene(false);
                    SetActiveGameARScene(true);
                }
                else {
                    SetActiveGameARScene(false);
                    SetActiveGameScene(true); }

                MapViewController.GetInstance().ShowPlayerUI(false);
            }
            // The tutorial branch below does the same work except that it leaves UIController's UI
            // untouched.
            if (_state == GameState.MAP_VIEW && StaticData.tutorial == false)
            {
                if (UIController.GetInstance() != null)
                {
                    UIController.GetInstance().SetActiveUI(true);

                }
                // GameController is stopped here by the AR helper, and SetActiveMapScene(true)
                // stops it again before it starts MapController.
                SetActiveGameARScene(false);
                SetActiveGameScene(false);
                SetActiveMapScene(true);
                MapViewController.GetInstance().ShowPlayerUI(true);
            }
            if (_state == GameState.MAP_VIEW && StaticData.tutorial == true)
            {
                SetActiveGameARScene(false);
                SetActiveGameScene(false);
                SetActiveMapScene(true);
                MapViewController.GetInstance().ShowPlayerUI(true);
            }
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

    private void Start()
    {
        Init();
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Taps are handled only while both tutorial flags are set and the map is showing; all
            // other input is left to other code.
            if (StaticData.lurepartutorial && StaticData.tutorial && GetInstance().State == GameState.MAP_VIEW)
            {
                Ray ray = mapCamera.ScreenPointToRay(Input.mousePosition);
                // RaycastAll hits are not sorted; the first available cat among them is caught.
                RaycastHit[] hits = Physics.RaycastAll(ray, 500.0f);

                for (int i = 0; i < hits.Length; i++)
                {
                    Catchable catchable = hits[i].collider.GetComponent<Catchable>();
                    if (catchable != null && catchable.IsAvailable() && catchable.itemType == SpawnItemType.CAT)
                    {
                        Debug.Log("click on cat on map");
                        // The cat id is stored before State is switched, so it is already set when
                        // the game scene starts running.
                        StaticData.gameInfo.currentCatId = catchable.GetItemInfo().itemId;
                        GetInstance().State = GameState.GAME_VIEW;
                        catchable.Catch();
                        // Stops after the first match, so one tap catches at most one cat.
                        break;
                    }
                }
            }
        }
    }
    public static CameraSceneController GetInstance()
    {
        return _instance;
    }

    private void Init()
    {
        State = GameState.MAP_VIEW;
    }

    /// <summary>
    /// Returns null if called before Start has run Init.
    /// </summary>
    public Camera GetActiveCamera()
    {
        return mCamera;
    }

    /// <summary>
    /// Turning this scene off only hides CustomGameScene; it does not stop GameController or touch
    /// the gameObjects list.
    /// </summary>
    private void SetActiveGameScene(bool isActive)
    {
        CustomGameScene.SetActive(isActive);
        if (isActive)
        {
            if (UIController.GetInstance() != null)
            {
                UIController.GetInstance().ShowGameInfoPanel();
            }

            mCamera = gameCamera;
            Game.GameController.GetInstance().Run();
        }
    }

    private void SetActiveGameARScene(bool isActive)
    {
        ARGameScene.SetActive(isActive);

        // The gameObjects list is toggled only together with the AR scene, so it stays inactive in
        // non-AR game mode. Null entries are skipped.
        for (int i = 0; i < gameObjects.Count; ++i)
        {
            if (gameObjects[i] != null)
            {
                gameObjects[i].SetActive(isActive);
            }
        }

        if (isActive)
        {
            if (UIController.GetInstance() != null)
            {
                UIController.GetInstance().ShowGameInfoPanel();
            }

            mCamera = gameCamera;
            Game.GameController.GetInstance().Run();
        }
        else
        {
            Game.GameController.GetInstance().Stop();
        }
    }

    private void SetActiveMapScene(bool isActive)
    {
        for (int i = 0; i < mapObjects.Count; ++i)
        {
            if (mapObjects[i] != null)
            {
                mapObjects[i].SetActive(isActive);
            }
        }

        if (isActive)
        {
            if (UIController.GetInstance() != null)
            {
                UIController.GetInstance().ShowMapInfoPanel();
            }

            mCamera = mapCamera;
            Game.GameController.GetInstance().Stop();
            // MapController runs only outside the tutorial, but it is stopped whenever the map is
            // hidden.
            if (StaticData.tutorial == false)
                MapController.GetInstance().Run();
        }
        else
        {
            MapController.GetInstance().Stop();
        }

    }

}
