/*
 * Drives a first-run tutorial as a linear state machine over StepState, showing and hiding
 * dialogs, pointers and buttons and logging a numbered analytics event as steps complete. The
 * current step lives in currStep; most transitions set it and then raise OnStepChanged, whose sole
 * subscriber, HandleStepChange, runs the UI work for the new step while StaticData.tutorial is
 * set. Steps advance from three kinds of callers: Run for steps that wait on outside code,
 * CheckState for the map clicks and catches it is hooked to, and button handlers or lure and
 * chooser callbacks that set the next step themselves. LoadState must come before Run, and the
 * flow ends in EndTutorial, which clears the tutorial flag, saves and loads the preloading scene.
 */
using UnityEngine;
using System.Collections;
using Map;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class TutorialManager : MonoBehaviour
{
	[HeaderAttribute("Tutorial components")]
	public GameObject tutorialmapgo;
	public GameObject firstnpcdialog;
	public GameObject secondnpcdialog;
	public GameObject fourthnpcdialog;
	public GameObject fivenpcdialog;
	public GameObject sixnpcdialog;
	public GameObject awardwindow;
	public Button tutclickarea;
	public Button tutclickarea3;
	public GameObject headerBar;
	public GameObject mapinfopanel;
	public GameObject footerbar;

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
	/// Singleton slot filled by the first instance to wake; GetInstance returns null until then.
	/// </summary>
	private static TutorialManager _instance;

	/// <summary>
	/// World-unit offset added to both the player's x and z to place the tutorial cat away from the
	/// player.
	/// </summary>
	private float mOffset = 60f;

	private SpawnedItem tutorialCat;

	private StepState currStep = StepState.NONE;
	/// <summary>
	/// Invoked directly with no null check; it is non-null only on the instance that claimed the
	/// singleton in Awake.
	/// </summary>
	private System.Action OnStepChanged;
	
	public System.Action OnMapPartEnded;
	public System.Action OnEnded;
	
	private enum StepState
	{
		NONE,
		INIT,
		SHOW_NPC_1,			// Первый - расскажет про игру
		SHOW_CHOOSE_PLAYER,	// Окно выбора пола игрока
		SHOW_CAT,			// Что такое кошечка (Указывает на кошку)
		HIDE_CAT,			// Убрать указание на кошку, нажали на кошку удачно
		SHOW_GAME_ARROW, 	// Показать стрелку на игре - указывает на стрелку функционала игры
		HIDE_GAME_ARROW,	// Убрать стрелку
		SHOW_LURE_INFO,		// Второй - расскажет про создание фиш на карте - указывает на сознание блесны
		SHOW_LURE,			// Указывает на кнопку создать блесну
		CLICK_LURE,			// Нажали на блесну
		HIDE_LURE,			// Окно про создание блесны закрывается
		SHOW_COLLECTION,	// Третий - расскажет маленьо про коллекцию - Указывает на таб с коллекцией на футере
		SHOW_REWARD,		// Четвертый - расскажет про получение награды - После активации таба с коллекцией сразу же выдается награда
		SHOW_COLLECTION_TAB, // Показать таб с коллекцией - после получения награды указывает на таб с коллекцией
		SHOW_FINAL_INFO,	// Закрываем окно - На карте всё понятно - Финал
		WAITING_TO_CATCH,   // Ждем пока словим
		END
	}
	
	/// <summary>
	/// Keeps the first TutorialManager and destroys the GameObject of any later one, so step state
	/// and the HandleStepChange subscription exist on one object.
	/// </summary>
	void Awake()
	{
		if (_instance == null) 
		{
			_instance = this;

			OnStepChanged += HandleStepChange;
		} 
		else 
		{
			Destroy(gameObject);
		}
	}

	public static TutorialManager GetInstance()
	{
		return _instance;
	}

	/// <summary>
	/// Resets progress to INIT without showing anything; the following Run call moves to SHOW_NPC_1
	/// and opens the first dialog.
	/// </summary>
	public void LoadState()
	{
		currStep=StepState.INIT;
	}
	
	public void SaveState()
	{
	}
		
	/// <summary>
	/// Advances only from the five steps that wait on outside code, each by one fixed jump, e.g.
	/// WAITING_TO_CATCH goes to SHOW_COLLECTION_TAB; from any other step it only logs. It does not
	/// check StaticData.tutorial, but HandleStepChange does, so outside the tutorial the step
	/// changes with no UI effect.
	/// </summary>
	public void Run()
	{
		Debug.Log("Now step is: " + currStep);

		if (currStep == StepState.INIT) 
		{
			currStep = StepState.SHOW_NPC_1;

			OnStepChanged();
			return;
		}
		if (currStep == StepState.SHOW_NPC_1) 
		{
			currStep = StepState.SHOW_CHOOSE_PLAYER;

			OnStepChanged();
			return;
		}
		if (currStep == StepState.HIDE_GAME_ARROW)
		{
			currStep = StepState.SHOW_LURE_INFO;
			
			OnStepChanged();
			return;
		}
		
		if (currStep == StepState.HIDE_LURE)
		{
			currStep = StepState.SHOW_FINAL_INFO;

			OnStepChanged();
			return;
		}

		if (currStep == StepState.WAITING_TO_CATCH)
		{
			currStep = StepState.SHOW_COLLECTION_TAB;
			
			OnStepChanged();
			return;
		}
	}

	/// <summary>
	/// Hooked to map item clicks in ShowMapPart and to catches in ShowGamePart, and this class
	/// never unhooks it, so any later click or catch advances whichever of these five steps is
	/// current; e.g. during SHOW_LURE_INFO the next click moves to SHOW_LURE. At most one branch
	/// runs per call.
	/// </summary>
	public void CheckState()
	{
		if(StaticData.tutorial){
			if (currStep == StepState.SHOW_CAT) 
			{
				currStep = StepState.HIDE_CAT;

				OnStepChanged();
				return;
			}
			
			if (currStep == StepState.SHOW_GAME_ARROW)
			{
				currStep = StepState.HIDE_GAME_ARROW;

				OnStepChanged();
				return;
			}
			
			if (currStep == StepState.SHOW_LURE_INFO)
			{
				currStep = StepState.SHOW_LURE;
				
				OnStepChanged();
				return;
			}
			
			if (currStep == StepState.SHOW_LURE)
			{
				currStep = StepState.CLICK_LURE;

				OnStepChanged();
				return;
			}

			if (currStep == StepState.SHOW_FINAL_INFO)
			{
				currStep = StepState.END;
				
				OnStepChanged();
			}
		}
	}
	
	/// <summary>
	/// Some handlers set currStep and raise OnStepChanged again, so one call can chain: HIDE_CAT
	/// runs HideMapPart, which moves to SHOW_GAME_ARROW and re-enters here to run ShowGamePart.
	/// Steps with no case, such as WAITING_TO_CATCH, change nothing on screen.
	/// </summary>
	private void HandleStepChange()
	{
		if (StaticData.tutorial)
		{
			switch (currStep) 
			{
				case StepState.INIT:
					break;
					
				case StepState.SHOW_NPC_1: 
					ShowNpcDialog(1); 
					break;
					
				case StepState.SHOW_CHOOSE_PLAYER:
					ShowPlayerChoose();
					break;
					
				case StepState.SHOW_CAT: 
					ShowMapPart();
					break;
					
				case StepState.HIDE_CAT: 
					HideMapPart(); 
					break;
					
				case StepState.SHOW_GAME_ARROW: 
					ShowGamePart();
				break;
					
				case StepState.HIDE_GAME_ARROW: 
					HideGamePart(); 
					break;
					
				case StepState.SHOW_LURE_INFO:
					// Only shows a hint and logs; the next CheckState call moves on to SHOW_LURE.
					UIController.GetInstance().ShowTutorialHintInfo(_define.tutorialLureLabel);
					Analytics.LogEvent(_define.tutorialStepComplete, new Dictionary<string, object>{{"step 6", true}});
				break;

				case StepState.SHOW_LURE: 
					ShowLure();
					break;
					
				case StepState.CLICK_LURE: 
					ClickLure();
					break;
					
				case StepState.HIDE_LURE: 
					HideLure(); 
					break;
					
				case StepState.SHOW_COLLECTION_TAB:
					ShowCollectionTab();
					break;
					
				case StepState.SHOW_FINAL_INFO: 
					ShowFinalPart(); 
					break;
					
				case StepState.SHOW_REWARD: 
					ShowRewardWindow();
					break;
				
				// Reached from SHOW_FINAL_INFO through CheckState.
				case StepState.END:
					CheckPermissionPart();
					break;
			}
		}
	}
	
	private void CheckPermissionPart()
	{
		EndTutorial();
	}

	/// <summary>
	/// Undoes the 250-unit footer drop from ShowNpcDialog(1), leaves only footer button 1
	/// clickable, hides every child under the tutorial map holder, and opens the fifth dialog with
	/// its pointer moved to button 1's x and widened to that button's width while keeping its own
	/// height. The create-lure counter button is made non-interactable.
	/// </summary>
	public void ShowCollectionTab()
	{
		footerbar.GetComponent<RectTransform>().localPosition = new Vector3(footerbar.GetComponent<RectTransform>().localPosition.x, footerbar.GetComponent<RectTransform>().localPosition.y+250f, footerbar.GetComponent<RectTransform>().localPosition.z);
		footerbar.transform.GetChild(0).GetChild(0).GetComponent<Button>().interactable = false;
		footerbar.transform.GetChild(0).GetChild(2).GetComponent<Button>().interactable = false;
		footerbar.transform.GetChild(0).GetChild(3).GetComponent<Button>().interactable = false;
		footerbar.transform.GetChild(0).GetChild(4).GetComponent<Button>().interactable = false;
		
		// Read once; the loop below only deactivates children, so the count stays valid.
		var countOfChildren = tutorialmapgo.transform.GetChild(0).GetChild(0).childCount;
		
		for (int i = 0; i < countOfChildren; i++)
		{
			tutorialmapgo.transform.GetChild(0).GetChild(0).GetChild(i).gameObject.SetActive(false);
		}

		fivenpcdialog.SetActive(true);
		
		var pointerPosition = fivenpcdialog.transform.GetChild(2).GetChild(0).localPosition;
		
		pointerPosition.x = footerbar.transform.GetChild(0).GetChild(1).GetComponent<RectTransform>().localPosition.x;
		
		fivenpcdialog.transform.GetChild(2).GetChild(0).localPosition = pointerPosition;
		
		var _height = fivenpcdialog.transform.GetChild(2).GetChild(0).GetComponent<RectTransform>().rect.height;
		var _width = footerbar.transform.GetChild(0).GetChild(1).GetComponent<RectTransform>().rect.width;

		fivenpcdialog.transform.GetChild(2).GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(_width, _height);
		
		createLureButton.GetComponent<CounterButton>().interactable = false;
	}
	
	/// <summary>
	/// Gated on the tutorial flag; stops all running coroutines, puts footer button 0 back to unit
	/// scale, swaps the fifth dialog for the sixth and enables the click area that closes it.
	/// </summary>
	public void ShowCollection()
	{
		if(StaticData.tutorial){
			Analytics.LogEvent(_define.tutorialStepComplete, new Dictionary<string, object>{{"step 9", true}});
			StopAllCoroutines();
			footerbar.transform.GetChild(0).GetChild(0).localScale = Vector3.one;
			
			fivenpcdialog.SetActive(false);
			sixnpcdialog.SetActive(true);
			
			tutclickarea3.gameObject.SetActive(true);
			
			CustomeAnalitics.Tutorial("CollectionTap");

		}
	}

	/// <summary>
	/// Closes the sixth dialog, calls SwitchButtonState(2) on the footer, shows the map info panel
	/// and moves to SHOW_REWARD, whose handler opens the award window.
	/// </summary>
	public void CloseNPCDialog3()
	{
		Analytics.LogEvent(_define.tutorialStepComplete, new Dictionary<string, object>{{"step 10", true}});
		sixnpcdialog.gameObject.SetActive(false);
		
		tutclickarea3.gameObject.SetActive(false);
		
		footerbar.GetComponent<FooterBar>().SwitchButtonState(2);
		
		UIController.GetInstance().ShowMapInfoPanel();

		currStep = StepState.SHOW_REWARD;

		OnStepChanged();

	}
	
	/// <summary>
	/// Disables all five footer buttons, child indexes 0 to 4, while the award window is open.
	/// </summary>
	public void ShowRewardWindow()
	{
		awardwindow.SetActive(true);
		
		footerbar.transform.GetChild(0).GetChild(0).GetComponent<Button>().interactable = false;
		footerbar.transform.GetChild(0).GetChild(1).GetComponent<Button>().interactable = false;
		footerbar.transform.GetChild(0).GetChild(2).GetComponent<Button>().interactable = false;
		footerbar.transform.GetChild(0).GetChild(3).GetComponent<Button>().interactable = false;
		footerbar.transform.GetChild(0).GetChild(4).GetComponent<Button>().interactable = false;
	}
	
	/// <summary>
	/// Adds the reward to stored money: the string is decoded with Base64Xor, parsed as an int,
	/// raised by 1000 and encoded back, so a decoded 250 becomes 1250, then saved before the window
	/// closes. Convert.ToInt32 throws FormatException if the decoded text is not a number.
	/// ShowFinalPart then sets SHOW_FINAL_INFO, and the next CheckState call ends the tutorial.
	/// </summary>
	public void OnCloseRewardWindow()
	{
		Analytics.LogEvent(_define.tutorialStepComplete, new Dictionary<string, object>{{"step 11", true}});
		
		int count = System.Convert.ToInt32(Base64Xor.Decode(Player.Instance.GetInfo().money));
		count+=1000;
		Player.Instance.GetInfo().money =Base64Xor.Encode(count.ToString());

		StaticData.SaveData();
		
		awardwindow.SetActive(false);
	
		ShowFinalPart();
		
		CustomeAnalitics.Tutorial("GetReward");

	}
	
	/// <summary>
	/// Only n of 1 has an effect: the header moves up 150 units, the map info panel's left edge
	/// moves 200 units left with offsetMin.y forced to 0, and the footer moves down 250, each
	/// relative to its current place, so a second call would shift them again. ShowLure restores
	/// the panel edge and ShowCollectionTab the footer.
	/// </summary>
	public void ShowNpcDialog(int n)
	{
		if(n == 1)
		{
			headerBar.GetComponent<RectTransform>().localPosition = new Vector3(headerBar.GetComponent<RectTransform>().localPosition.x, headerBar.GetComponent<RectTransform>().localPosition.y + 150f, headerBar.GetComponent<RectTransform>().localPosition.z);
			
			mapinfopanel.GetComponent<RectTransform>().offsetMin = new Vector2(mapinfopanel.GetComponent<RectTransform>().offsetMin.x - 200f, 0f);
			
			footerbar.GetComponent<RectTransform>().localPosition = new Vector3(footerbar.GetComponent<RectTransform>().localPosition.x, footerbar.GetComponent<RectTransform>().localPosition.y-250f, footerbar.GetComponent<RectTransform>().localPosition.z);
			
			firstnpcdialog.gameObject.SetActive(true);
			
			tutclickarea.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Handler for the first dialog's click area; jumps straight to SHOW_CHOOSE_PLAYER, the same
	/// step Run reaches from SHOW_NPC_1.
	/// </summary>
	public void CloseNpsDialog()
	{
		Analytics.LogEvent(_define.tutorialStepComplete, new Dictionary<string, object>{{"step 2", true}});
		firstnpcdialog.gameObject.SetActive(false);
		
		tutclickarea.gameObject.SetActive(false);
		
		currStep = StepState.SHOW_CHOOSE_PLAYER;

		OnStepChanged();
	}

	/// <summary>
	/// Adds an approval callback that moves to SHOW_CAT, so the cat is spawned from the player's
	/// position through HandleStepChange before player.SetActive runs. Each call adds another
	/// callback, and this class never removes them.
	/// </summary>
	public void ShowPlayerChoose()
	{
		if(StaticData.tutorial){
			Analytics.LogEvent(_define.choosePersWindowShowed, null);
			UIController.GetInstance().ShowChoosePlayerSexWindow(true, false);

			playerChooseWindow.OnApproved += () => 
			{
				Analytics.LogEvent(_define.tutorialStepComplete, new Dictionary<string, object>{{"step 3", true}});
				currStep = StepState.SHOW_CAT;
				
				OnStepChanged();
				
				player.SetActive(); 

				CustomeAnalitics.CharacterChoice(Player.Instance.GetInfo().sex.ToString());

			};
		}
	}

	/// <summary>
	/// Spawns the cat at the player's position shifted by mOffset, passed as a Vector2 of (x, z): a
	/// player at (10, 0, 20) gives (70, 80). The tutorialCat null check keeps repeat calls from
	/// spawning a second cat or adding the click hook twice. HandleStepChange calls this for
	/// SHOW_CAT only, so the SHOW_LURE branch runs only when it is called directly during that
	/// step.
	/// </summary>
	public void ShowMapPart()
	{
		if(StaticData.tutorial){
			if (currStep == StepState.SHOW_CAT) 
			{
				Vector2 newPos = new Vector2 (player.GetTransform ().position.x + mOffset, player.GetTransform ().position.z + mOffset);

				if (tutorialCat == null) {
					secondnpcdialog.gameObject.SetActive (true);
					tutorialCat = ObjectGenerator.GetInstance ().GenerateBeginCat(newPos);
					clickController.OnItemClicked += CheckState;
					StartCoroutine (BlinkItem (tutorialCat.transform));
					playerMenuButton.SetActive(false);
				}
			}

			if (currStep == StepState.SHOW_LURE) {
				createLureButton.SetActive (true);
				StartCoroutine (BlinkRectItem (createLureButton.transform, 0.9f, 1.1f));
			}
		}
	}
	
	/// <summary>
	/// Runs only while the cat exists; it hides the cat dialog and the tutorial map holder,
	/// destroys the cat and moves to SHOW_GAME_ARROW, re-entering HandleStepChange before the
	/// CatTap analytics call below.
	/// </summary>
	private void HideMapPart()
	{
		if(tutorialCat !=null && StaticData.tutorial){
		Analytics.LogEvent(_define.tutorialStepComplete, new Dictionary<string, object>{{"step 4", true}});
		StopCoroutine ("BlinkItem");
		secondnpcdialog.gameObject.SetActive (false);
		tutorialmapgo.gameObject.SetActive (false);
		Destroy (tutorialCat.gameObject);

		currStep = StepState.SHOW_GAME_ARROW;

		OnStepChanged();
		
		CustomeAnalitics.Tutorial("CatTap");

				
	}
	}

	/// <summary>
	/// Registers what happens when the lure expires: in the game view the step becomes
	/// WAITING_TO_CATCH without raising OnStepChanged, so a later Run call shows the collection
	/// tab; elsewhere SHOW_COLLECTION_TAB is shown at once. StopAllCoroutines ends the create-lure
	/// button's pulse before its scale is reset.
	/// </summary>
	public void ClickLure()
	{
		Analytics.LogEvent(_define.tutorialStepComplete, new Dictionary<string, object>{{"step 8", true}});
		
		// The step-8 event is logged even when a lure is already active and nothing else happens.
		if (StaticData.tutorial && !Decoy.GetInstance().IsLureActive())
		{
			CustomeAnalitics.Tutorial("FishTap");
			
			StaticData.lurepartutorial = true;
			
			StopAllCoroutines();

			fourthnpcdialog.gameObject.SetActive(false);
			createLureButton.transform.localScale = Vector3.one;
						
			Decoy.GetInstance().CreateLure(false);
			Decoy.GetInstance().OnLureExpired += () =>
			{
					if (CameraSceneController.GetInstance().State == GameState.GAME_VIEW) 
						currStep = StepState.WAITING_TO_CATCH;
					else {
						currStep = StepState.SHOW_COLLECTION_TAB;
						OnStepChanged ();
					}
			};
		}
	}
	
	/// <summary>
	/// Gives the player exactly one lure by overwriting the stored count, refreshes the map view,
	/// returns the 200 units ShowNpcDialog took from the map info panel's left edge, and pulses the
	/// create-lure button between 0.9 and 1.1 scale.
	/// </summary>
	private void ShowLure()
	{
		if(StaticData.tutorial){
		Player.Instance.GetInfo().lureCount = Base64Xor.Encode("1");
		
		MapViewController.GetInstance().UpdatePlayerInfo();
		
		mapinfopanel.GetComponent<RectTransform>().offsetMin = new Vector2(mapinfopanel.GetComponent<RectTransform>().offsetMin.x +200f, 0f);
		
		fourthnpcdialog.gameObject.SetActive(true);
		createLureButton.SetActive(true);
		
		StartCoroutine( BlinkRectItem(createLureButton.transform, 0.9f, 1.1f));
		}
	}
	
	/// <summary>
	/// Makes the same jump Run makes from HIDE_LURE, to SHOW_FINAL_INFO.
	/// </summary>
	private void HideLure()
	{
		currStep = StepState.SHOW_FINAL_INFO;
		OnStepChanged();
	}
	
	/// <summary>
	/// Hides the back, screenshot and AR buttons until EndTutorial shows them again, and hooks
	/// CheckState to catches so the first catch moves to HIDE_GAME_ARROW.
	/// </summary>
	public void ShowGamePart()
	{
	if(StaticData.tutorial){
		UIController.GetInstance().ShowTutorialPanel();
		gameHand.gameObject.SetActive(true);
		StartCoroutine(MoveItem(gameHand));
		gameDirArrow.SetActive(true);
		backFromGameButton.SetActive(false);
		screenShotButton.SetActive(false);
		ARButton.SetActive(false);
		ObjectCatchController.GetInstance().OnObjectCatched += CheckState;
	}
	}
	
	/// <summary>
	/// StopAllCoroutines ends the hand's MoveItem loop; the step stays HIDE_GAME_ARROW until Run
	/// moves it to SHOW_LURE_INFO. The tutorial map holder hidden by HideMapPart is shown again.
	/// </summary>
	private void HideGamePart()
	{
	if(StaticData.tutorial){
		StopAllCoroutines();
		gameHand.gameObject.SetActive(false);
		gameDirArrow.SetActive(false);
		
		mapinfopanel.SetActive(true);
		
		
		tutorialmapgo.gameObject.SetActive(true);
	}
	}

	/// <summary>
	/// Sets SHOW_FINAL_INFO without raising OnStepChanged, so HandleStepChange is not entered and
	/// the next CheckState call goes to END.
	/// </summary>
	public void ShowFinalPart()
	{
		if(StaticData.tutorial){
		currStep = StepState.SHOW_FINAL_INFO;
		UIController.GetInstance().ShowTutorialEndedWindow();
		}
	}

	/// <summary>
	/// Restores the buttons hidden during the tutorial and clears StaticData.tutorial before
	/// SaveData so the finished state is stored; from then on the tutorial-gated branches here do
	/// nothing. OnEnded is raised only if subscribed, and the preloading scene is loaded last.
	/// </summary>
	private void EndTutorial()
	{
		Debug.Log("HAPPY END");

		Analytics.LogEvent(_define.tutorialActionKey, new Dictionary<string, object>{
			{_define.tutorialEndedKey, true}});

		playerMenuButton.SetActive(true);
		backFromGameButton.SetActive(true);
		screenShotButton.SetActive(true);
		ARButton.SetActive(true);
		
		StaticData.tutorial = false;
		
		StaticData.SaveData();
		
		Dordevel.Dordevel.getInstance().Init(true, true);
		StaticData.isBannerRequested = true;
		if (OnEnded != null) OnEnded();
		SceneManager.LoadScene("preloading");
	}
	
	/// <summary>
	/// Bobs the hand between y -300 and 0 by 2 units per fixed step until stopped. It starts at
	/// -300 with isMovingUp false, so the first check flips it upward; 150 steps reach 0, where it
	/// turns back down.
	/// </summary>
	private IEnumerator MoveItem(RectTransform trans)
	{
		var beginPos = new Vector2(0f, -300f);
		var endPos = new Vector2(0f, 0f);
		
		Vector2 offset = new Vector2(0.0f, 2f);
		
		trans.anchoredPosition = beginPos;

		bool isMovingUp = false;
		while (true) 
		{
			if(trans.anchoredPosition.y >= endPos.y || trans.anchoredPosition.y <= beginPos.y){
				isMovingUp = !isMovingUp;
			}
			
			if(isMovingUp){
				trans.anchoredPosition += offset;
			}
			else{
				trans.anchoredPosition -= offset;
			}
			
			yield return new WaitForFixedUpdate ();
		}
	}

	/// <summary>
	/// Pulses x and z by 0.1 per fixed step between minScaleItem and maxScaleItem, leaving y as is;
	/// the loop ends by itself once the item is destroyed.
	/// </summary>
	private IEnumerator BlinkItem(Transform item)
	{
		var _step = new Vector3(0.1f, 0f, 0.1f);
		var isGrowing = true;
		
		while (item != null) 
		{
			// Starting with isGrowing true and the scale at or below minScaleItem flips it to
			// shrinking, so the scale keeps falling below the minimum; the item must start
			// strictly between minScaleItem and maxScaleItem for the pulse to work.
			if(item.localScale.x >= maxScaleItem || item.localScale.x <= minScaleItem)
			{
				isGrowing = !isGrowing;
			}
			
			if(isGrowing)
			{
				item.localScale +=_step;
			}
			else
			{
				item.localScale -= _step;
			}
			
			yield return new WaitForFixedUpdate ();
		}
	}

	/// <summary>
	/// Same pulse as BlinkItem but on x and y in steps of 0.01. From unit scale with bounds 0.9 and
	/// 1.1 it grows for about ten steps, turns, and takes about twenty more to reach 0.9; float
	/// rounding can carry a turn one step past a bound.
	/// </summary>
	private IEnumerator BlinkRectItem(Transform item, float minScale, float maxScale)
	{
		var _step = new Vector3(0.01f, 0.01f, 0f);
		var isGrowing = true;
		
		while (item != null) 
		{
			if(item.localScale.x >= maxScale || item.localScale.x <= minScale)
			{
				isGrowing = !isGrowing;
			}
			
			if(isGrowing)
			{
				item.localScale +=_step;
			}
			else
			{
				item.localScale -= _step;
			}
			
			yield return new WaitForFixedUpdate ();
		}
	}
}
