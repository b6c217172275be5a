/*
 * Drives the game screen's UI: it shows and hides the timer and ball counter, keeps the AR toggle
 * buttons in step with StaticData.AR_Enabled, and passes button clicks to GameController.
 * Rewarded-video buttons grant balls or extra time only from the success callback. The add-ball
 * offer runs a countdown whose timeout raises OnAddBallTimerEnded, which GameController handles by
 * releasing the object. Screenshots are captured at the end of a frame and passed to sharing.
 */
using Game;
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.IO;

namespace Game
{
    public class GameViewController : MonoBehaviour
    {
        private static GameViewController _instance;

        /// <summary>
        /// Both Header attributes attach to gameTimeText.
        /// </summary>
        [SerializeField]
        [Header("UI elements")] 
        
        [Header("Other UI")]
        private Text           gameTimeText;
        [SerializeField] private Text           ballsCountText;
        [SerializeField] private GameObject     addBallsButton;
        [SerializeField] private TextTimer      addBallTimer;
        [SerializeField] private GameObject     ARSwitcher;
		/// <summary>
		/// arOn is visible while AR is off and arOff while it is on. Start and the AR toggle keep
		/// the two opposite.
		/// </summary>
		public GameObject arOn;
		public GameObject arOff;

        public Action OnAddBallTimerEnded;

        #region Data

        private Dialog mActiveDialog;
        private GameObject mActivePanel;
        private bool isMakingScreenShot = false;

        #endregion

        #region Unity methods

        void Awake()
        {
            if (_instance == null)
                _instance = this;
            else
                Destroy(this.gameObject);
        }

		void Start()
		{
			if (StaticData.AR_Enabled) {
				arOn.SetActive (false);
				arOff.SetActive (true);
			} else {
				arOn.SetActive (true);
				arOff.SetActive (false);
			}
		}

        /// <summary>
        /// The flag is cleared before capturing so that each request writes one PNG. Every capture
        /// goes to the same path under Application.dataPath and replaces the previous file.
        /// </summary>
        void OnPostRender()
        {
            if (isMakingScreenShot)
            {
                isMakingScreenShot = false;
                Texture2D texture = new Texture2D(720, 1280, TextureFormat.RGB24, false);
                texture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
                texture.Apply();
                string path = Application.dataPath + "/MyImage.png";
                File.WriteAllBytes(path, texture.EncodeToPNG());
            }
        }

        #endregion

        #region Singleton accessor
        public static GameViewController GetInstance()
        {
            return _instance;
        }
        #endregion

        public void ShowNewAchieveDialog(int id)
        {
            GameController.GetInstance().Pause();
        }

        /// <summary>
        /// Only one dialog is tracked: the previous one is hidden before the new one replaces it.
        /// </summary>
        private void ShowDialog(Dialog window)
        {
            HideAll();

            mActiveDialog = window;
            mActiveDialog.Show();
    	}

        public void HideActiveDialog()
        {
            if (mActiveDialog != null)
                mActiveDialog.Hide();
        }

        public void HideAll()
        {
            HideActiveDialog();
        }

        public void OnGameBackButtonClick()
        {
            GameController.GetInstance().BackToMap();
        }

        public void OnCaptureButtonClick()
        {
            StartCoroutine(CaptureScreenShot());
        }

		/// <summary>
		/// The game is stopped while the old AR setting still holds, because Stop uses that flag to
		/// decide which AR parts to tear down. Setting the scene state afterwards re-enters the
		/// game view under the new mode.
		/// </summary>
		public void OnChooseARModeButtonClicked()
		{
		    GameController.GetInstance().Stop();

			if (StaticData.AR_Enabled) 
			{
                StaticData.AR_Enabled = false;
				Analytics.LogEvent(_define.arModeDeactivated);
                arOn.SetActive (true);
                arOff.SetActive (false);
			}
			else 
			{
                StaticData.AR_Enabled = true;
				Analytics.LogEvent(_define.arModeActivated);
                arOn.SetActive (false);
                arOff.SetActive (true);
			}
            
            CameraSceneController.GetInstance().State = GameState.GAME_VIEW;
		}

        public void ShowWinLosePanel(bool isGameWon)
        {
            if (isGameWon)
            {
                UIController.GetInstance().ShowCatchedCatWindow();
            }
            else
            {
                UIController.GetInstance().ShowLostCatWindow();
            }
        }

        public void ShowLevelUpPanel()
		{
            UIController.GetInstance().ShowLvlUpWindow();
		}

        /// <summary>
        /// Only one panel is tracked; the previous one is deactivated first.
        /// </summary>
        public void ShowPanel(GameObject panel)
        {
            if (mActivePanel != null)
                mActivePanel.SetActive(false);

            mActivePanel = panel;
            mActivePanel.SetActive(true);
        }

        public void UpdatePlayerTimer()
        {
            gameTimeText.text = StaticData.gameInfo.time.ToString();
        }

        /// <summary>
        /// The counter shows the decoded count of the currently selected ball type only, and is
        /// left untouched in the tutorial.
        /// </summary>
        public void UpdatePlayerBalls()
        {
            if(!StaticData.tutorial)
                ballsCountText.text = Base64Xor.Decode(Player.Instance.GetInfo().playerBalls[StaticData.gameInfo.currentBall]);
        }

        public void ShowGameInfo()
        {
            gameTimeText.gameObject.SetActive(true);
            ballsCountText.gameObject.SetActive(true);
        }

        public void HideGameInfo()
        {
            gameTimeText.gameObject.SetActive(false);
            ballsCountText.gameObject.SetActive(false);
        }

        /// <summary>
        /// The request is logged as soon as the video is asked for, while balls and the show event
        /// happen only in the reward callback.
        /// </summary>
        public void ClickAddBallButton()
        {
            Dordevel.Dordevel.getInstance().ShowVideo(AdType.REWARDED, delegate (){
                ShopController.GetInstance().GetFreeBalls();
                CustomeAnalitics.AdShow(RewardType.BALLS);
            },null,null);
            CustomeAnalitics.AdRequest(RewardType.BALLS);
        }

        public void ClickAddTimeButton()
        {
            Dordevel.Dordevel.getInstance().ShowVideo(AdType.REWARDED, delegate (){
                GameController.GetInstance().AddTime();
                CustomeAnalitics.AdShow(RewardType.TIME);
            },null,null);
            CustomeAnalitics.AdRequest(RewardType.TIME);
        }

        /// <summary>
        /// Showing the offer hides the game info and starts its countdown. When the countdown runs
        /// out, the offer hides itself and raises OnAddBallTimerEnded, which releases the object.
        /// Hiding the offer while its countdown runs restores the game info and stops the countdown.
        /// </summary>
        public void SetActiveAddBallButton(bool isActive)
        {
            addBallsButton.SetActive(isActive);

            if (isActive)
            {
                HideGameInfo();
                addBallTimer.Run();
                // Each showing replaces the previous TimeOut handler, so only one release is wired
                // per offer.
                addBallTimer.TimeOut = () =>
                                        {
                                            SetActiveAddBallButton(false);

                                            if(OnAddBallTimerEnded != null)
                                                OnAddBallTimerEnded();
                                        };
            }
            else
            {
                // Game info is restored only when the countdown is still running. Hiding an offer
                // that never started leaves the info as it was.
                if(addBallTimer.IsWork())
                {
                    ShowGameInfo();
                    addBallTimer.Stop();
                }
            }
        }

        /// <summary>
        /// Waiting for the end of the frame lets ReadPixels copy the finished frame. The loop body
        /// runs once because of the break.
        /// </summary>
        private IEnumerator CaptureScreenShot()
        {
            while (true)
            {
                yield return new WaitForEndOfFrame();
                Texture2D screen = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
                screen.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
                screen.Apply();
                GeneralSharing.GetInstance().SetImage(screen);
                GeneralSharing.GetInstance().OnShareTextWithImage(Localizator.GetTextValue(_define.shareText));
                break;
            }
        }
    }
}
