/*
 * Runs one catch round and records the player's progress when it ends. Start wires events from the
 * catch, throw, ball-switch and view controllers so that each throw spends a ball, an expired
 * add-ball offer releases the object, and a catch or escape ends the round. Play, Stop, Pause and
 * Resume start and halt those controllers, and isRunning marks a live round that
 * ObjectCatchController checks through CheckState before reporting a result. After a catch,
 * OnGameEnded adds XP, levels the player up, counts the cat and saves StaticData.
 */
using System;
using System.Linq;
using System.Timers;
using Game;
using Parse;
using UnityEngine;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;

namespace Game
{
	public class GameController : MonoBehaviour
	{
	    private static GameController _instance;

	    /// <summary>
	    /// These three are touched only while StaticData.AR_Enabled is set: Play shows and starts
	    /// them, and Stop stops and hides them.
	    /// </summary>
	    [SerializeField] private VRController      vrController;
        [SerializeField] private CameraPlane       imageCamera;
	    [SerializeField] private AnimateObjectRotator      objectRoatator; 

        //game data
	    private bool isRunning = false;

        #region Unity methods

		void Awake()
		{
		    // The first instance is kept, and any later copy destroys its whole GameObject, so
		    // GetInstance returns the first one.
		    if (_instance == null)
		        _instance = this;
		    else
		        Destroy(this.gameObject);
        }

		void Start ()
		{
		    //subscribing for game-flow events
		    ObjectCatchController.GetInstance().OnObjectCatched += () => OnGameEnded(true);
		    // Both results go to OnGameEnded, which calls Stop first, so a second result arriving
		    // after it fails CheckState and is dropped.
		    ObjectCatchController.GetInstance().OnObjectEscaped += () => OnGameEnded(false);

		    //after add-balls-timer end, release object
		    GameViewController.GetInstance().OnAddBallTimerEnded += () =>
		                                                            {
		                                                                ObjectCatchController.GetInstance().ReleaseObject();
                                                                    };

		    BallSwitchController.GetInstance().OnTypeSelected += GameViewController.GetInstance().UpdatePlayerBalls;

            // Quests and achievements count every throw as a catch attempt, tutorial included, but
            // balls are spent only outside the tutorial.
            ThrowController.GetInstance().OnThrowed += () =>
		                                               {
		                                                   DailyQuestManager.GetInstance().ReceiveMsg(PlayerAction.CATCH_ATTEMPT);
		                                                   AchievmentManager.GetInstance().ReceiveMsg(PlayerAction.CATCH_ATTEMPT);
		                                                   if (!StaticData.tutorial)
		                                                   {
		                                                       BallSwitchController.GetInstance().HideButtons();
		                                                       SpendBall();
		                                                   }
		                                               };
		}

        #endregion

		public void Run()
		{
		    GameAnalyticsManager.GetInstance().State = GameState.GAME_VIEW;
		    Play();
		}

        #region Singleton accessor

        public static GameController GetInstance()
        {
            return _instance;
        }

        #endregion

        #region Navigation

        public void OnBackToMenu()
        {
            SceneManager.LoadScene("Menu");
        }

        private void OnBackClick()
        {
            OnBackToMenu();
        }

        #endregion

        #region Game flow methods

        /// <summary>
        /// Starts MyTimer for catchTime, which is read for analytics on a catch and stopped in
        /// OnGameEnded. With no balls left, the round pauses at once and the add-ball offer and its
        /// countdown appear. Otherwise the offer is hidden, which also stops any countdown still
        /// running.
        /// </summary>
        public void Play()
		{
            MyTimer.StartCustomeTimer(_define.catchTime);

            isRunning = true;
            if (StaticData.AR_Enabled)
            {
                imageCamera.Show();
                vrController.Run();
                objectRoatator.Activate(true);
            }
			ThrowController.GetInstance().Run();
			ObjectCatchController.GetInstance().Run();

            //UI
			if (StaticData.tutorial)
			    GameViewController.GetInstance().HideGameInfo();
			else
			{
			    GameViewController.GetInstance().ShowGameInfo();
                BallSwitchController.GetInstance().Run();
			}

           if(IsBallEmpty())
           {
               Pause();
               GameViewController.GetInstance().SetActiveAddBallButton(true);
           }
           else
           {
               GameViewController.GetInstance().SetActiveAddBallButton(false);
           }
        }

		/// <summary>
		/// firstRun is cleared on every call, but the teardown runs once per round because
		/// isRunning guards it. The AR check decides what to stop, which is why the AR toggle calls
		/// Stop before it flips the flag.
		/// </summary>
		public void Stop()
		{
            if(StaticData.firstRun)
                StaticData.firstRun = false;

			if (isRunning)
			{
				isRunning = false;
                if (StaticData.AR_Enabled)
				{
                    objectRoatator.Activate(false);
					vrController.Stop();
                    imageCamera.Hide();
				}

				ThrowController.GetInstance().Stop();
				ObjectCatchController.GetInstance().Stop();

				//UI
			    GameViewController.GetInstance().HideGameInfo();
			}
		}

        /// <summary>
        /// isRunning is left set, so a catch or escape still ends the round. ObjectCatchController
        /// keeps its last timer tick so that Resume can continue from it.
        /// </summary>
        public void Pause()
        {
            ObjectCatchController.GetInstance().Stop();
            BallSwitchController.GetInstance().Stop();
            ThrowController.GetInstance().Stop();
        }

        public void Replay()
        {
            Play();
        }

        /// <summary>
        /// The catch timer continues from the stored tick instead of restarting. The add-ball offer
        /// is then hidden and the ball counter refreshed.
        /// </summary>
        public void Resume()
        {
            ThrowController.GetInstance().Run();
            ObjectCatchController.GetInstance().RunFromPause();
            BallSwitchController.GetInstance().Run();
            GameViewController.GetInstance().SetActiveAddBallButton(false);
            GameViewController.GetInstance().UpdatePlayerBalls();
        }

		/// <summary>
		/// Stop runs first so that isRunning is false before any other step. On a loss, only the
		/// timer stop, the save and the lose window follow.
		/// </summary>
		private void OnGameEnded(bool isCatched)
		{
			Stop();
			GameViewController.GetInstance().SetActiveAddBallButton(false);

			var catId = StaticData.gameInfo.currentCatId;

			if (isCatched)
			{

			    // The counter is tested before it grows, so the call fires for counter values 0,
			    // 3, 6 and so on: the first win and every third after it. The counter still
			    // advances in the tutorial, where the call is skipped.
			    if(StaticData.gameWinBannerCounter++ % 3 == 0)
			        if (!StaticData.tutorial)
			            Dordevel.Dordevel.getInstance().Show();

                // First throws if CatParams has no entry for the cat id. The XP is added before
                // UpdatePlayerInfo so that this catch can trigger a level-up.
                StaticData.gameInfo.currentXp += StaticData.CatParams.Where (x => x.id == catId).First ().xp;
                UpdatePlayerInfo ();
                UIController.GetInstance ().ShowPendingWindows ();

                Player.Instance.GetInfo().totalCatsCount++;

                if (!Player.Instance.GetInfo().playerCatsList.ContainsKey(catId))
                    Player.Instance.GetInfo().playerCatsList.Add(catId, 1);
                else
                {
                    Player.Instance.GetInfo().playerCatsList[catId] += 1;
                }

                // A unique cat becomes unavailable after it is caught. The changed entry is
                // written back at index catId - 1, which relies on the cat with id n sitting at
                // index n - 1.
                if (StaticData.CatParams.Where(x => x.id == catId).First().rarity == Rarity.UNIQUE)
                {
                    var cat = StaticData.CatParams.Where(x => x.id == catId).First();
                    cat.available = false;
                    StaticData.CatParams[catId - 1] = cat;
                }
                DailyQuestManager.GetInstance().ReceiveMsg(PlayerAction.CATCH_CAT);
                AchievmentManager.GetInstance().ReceiveMsg(PlayerAction.CATCH_CAT);
                
                SendCatchAnality();
			}

            MyTimer.StopCustomeTimer(_define.catchTime);

            StaticData.SaveData();
			GameViewController.GetInstance().ShowWinLosePanel(isCatched);
		}

        /// <summary>
        /// The first nonzero retry time resumes the catch timer and is then zeroed, so each slot is
        /// used once. Using the last slot sets VideoChance false, so the next timeout releases the
        /// object, and the slots are refilled for later rounds. If every slot is zero, nothing
        /// runs.
        /// </summary>
        internal void AddTime()
        {
            UIController.GetInstance().CloseAddTimeWindow();
            for (int i = 0; i < StaticData.ContinueTimePossibility.Count; i++)
            {
                if (StaticData.ContinueTimePossibility[i] != 0)
                {
                    ObjectCatchController.GetInstance().RunAfterVideo(StaticData.ContinueTimePossibility[i]);
                    StaticData.ContinueTimePossibility[i] = 0;
                    if(i == StaticData.ContinueTimePossibility.Count-1)
                    {
                        StaticData.VideoChance = false;
                        ResetVideoTime();
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Indices 0 to 2 are written, so ContinueTimePossibility must hold at least three entries.
        /// </summary>
        private void ResetVideoTime()
        {
            StaticData.ContinueTimePossibility[0] = _define.firstRetryTime;
            StaticData.ContinueTimePossibility[1] = _define.secondRetryTime;
            StaticData.ContinueTimePossibility[2] = _define.thirdRetryTime;
        }

        private void LoseObject(int objectId)
		{
		    Stop();

		    GameViewController.GetInstance().ShowWinLosePanel(false);
            StaticData.SaveData();
		}

        /// <summary>
        /// Ball counts are stored as Base64Xor-encoded strings, so each change decodes, edits and
        /// re-encodes the count. Spending the last ball of every type pauses the round.
        /// </summary>
        private void SpendBall()
        {
            if (!StaticData.tutorial)
            {
                int count = Convert.ToInt32(Base64Xor.Decode(Player.Instance.GetInfo().playerBalls[StaticData.gameInfo.currentBall]));
                count--;
                count = Mathf.Clamp(count, 0, count);

                Player.Instance.GetInfo().playerBalls[StaticData.gameInfo.currentBall] = Base64Xor.Encode(count.ToString());
                DailyQuestManager.GetInstance().ReceiveMsg(PlayerAction.SPEND_BALL);
                AchievmentManager.GetInstance().ReceiveMsg(PlayerAction.SPEND_BALL);
                GameViewController.GetInstance().UpdatePlayerBalls();

                if (IsBallEmpty())
                {
                    Pause();
                    GameViewController.GetInstance().SetActiveAddBallButton(true);
                }
            }
        }

        /// <summary>
        /// Returns true only outside the tutorial, and only when the wool, silver and gold counts
        /// are all zero or below. A single ball of any type left is enough to keep the round going.
        /// </summary>
        public bool IsBallEmpty()
        {
            if (!StaticData.tutorial)
            {
                int woolCount = Convert.ToInt32(Base64Xor.Decode(Player.Instance.GetInfo().playerBalls[BallType.WOOL]));
                int silverCount = Convert.ToInt32(Base64Xor.Decode(Player.Instance.GetInfo().playerBalls[BallType.SILVER]));
                int goldCount = Convert.ToInt32(Base64Xor.Decode(Player.Instance.GetInfo().playerBalls[BallType.GOLD]));

                if (woolCount <= 0 && silverCount <= 0 && goldCount <= 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Resets the retry slots and VideoChance. The stored timer tick is cleared so the next
        /// round starts from the cat's full catchTime.
        /// </summary>
        internal void BackToMap()
        {
            Stop();
            ResetVideoTime();
            StaticData.VideoChance = true;
            ObjectCatchController.GetInstance().ReleaseTimer();
            CameraSceneController.GetInstance().State = GameState.MAP_VIEW;

            if(StaticData.tutorial)
                TutorialManager.GetInstance().Run();

            CustomeAnalitics.CatNotCatch(ThrowController.GetInstance().throwCount);
        }

        public bool CheckState()
        {
            return isRunning;
        }
        #endregion

        #region Logic methods

        /// <summary>
        /// Level 1 always uses a threshold of 65 XP. At most one level is gained per call, and
        /// extra XP carries over. Example: at level 4 with 250 XP and a threshold of 200, the
        /// player reaches level 5 with 50 XP, gains 5 × 10 = 50 money, and the threshold grows by
        /// the 10% rate to 220.
        /// </summary>
        private void UpdatePlayerInfo ()
        {
			if(Player.Instance.GetInfo().level==1)
				StaticData.gameInfo.nextLevelXp = 65;
           
            if (StaticData.gameInfo.currentXp >= StaticData.gameInfo.nextLevelXp)
			{
				Player.Instance.GetInfo().level++;
				StaticData.gameInfo.currentXp = StaticData.gameInfo.currentXp - StaticData.gameInfo.nextLevelXp;

                int money = Convert.ToInt32(Base64Xor.Decode(Player.Instance.GetInfo().money));
                money += Player.Instance.GetInfo().level * 10;

                Player.Instance.GetInfo().money = Base64Xor.Encode(money.ToString());
                
				if(Player.Instance.GetInfo().level < 5)
					StaticData.gameInfo.nextLevelXp = Mathf.RoundToInt(StaticData.gameInfo.nextLevelXp * 1.3f);
				else 
					StaticData.gameInfo.nextLevelXp = Mathf.RoundToInt(StaticData.gameInfo.nextLevelXp * 1.1f);

                StaticData.levelUp = true;
			}
            // This reads the shared levelUp flag, so CheckOutCatInfo also runs when the flag was
            // set earlier and not cleared.
            if (StaticData.levelUp)
                StaticData.CheckOutCatInfo();
		}

        private void SendCatchAnality()
        {
            if (StaticData.tutorial)
            {
                CustomeAnalitics.TutorialCatch(ThrowController.GetInstance().throwCount);
            }
            else
            {
                int seconds = MyTimer.GetCustomeTimeInSeconds(_define.catchTime);
                CustomeAnalitics.CatCatch(ThrowController.GetInstance().throwCount, seconds);
            }
        }

        #endregion
    }
}
