using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


/// <summary>
/// Screen-level singleton for the battle scene. It switches between the battle and team panels,
/// drives the main fight button and shows the search, win and lose dialogs over a tint.
/// </summary>
public class BattleViewController : MonoBehaviour {

  private static BattleViewController _instance;


  [Header ("Panels")]
  public BattlePanel              battlePanel;                // Данное UI меню во время битвы

  public ChooseTeamPanel          teamChoosePanel;            // UI меню игрока во время формирования команды для битвы

  public GameObject               tintPanel;                  // Панелька для затемнения заднего фона


  [Header ("UI")]
  public Button                 fightButton;                // Главная кнопка битвы (поиск соперника, начать битву)

  public Text                   fightButtonText;            // Текст на главной кнопке битвы

  public Dialog                 findPlayerDialog;           // Панель с прогресс-баром, ожидания нахождения игрока для битвы

  public Dialog                 winDialog;                  // Панель с победным сообщением о битве

  public Dialog                 loseDialog;                 // Панель с проигрышным сообщением о битве

  public MainBar                titleBar;                   // Верхняя панель состояния боя между игроками (кто первый в данный момент, кто побеждает)



  GameObject mActivePanel;
  Dialog mActiveDialog;




  void Awake () {
    // The first instance wins. Any later copy destroys its whole GameObject, so GetInstance keeps
    // returning the first one.
    if (_instance == null) _instance = this;
    else Destroy (gameObject);
  }


  void Start () {
    // BattleController.GetInstance must already return an instance here, because ShowBattlePanel
    // calls it.
    ShowBattlePanel ();
    SetDefaultBattlePanel ();
  }


  // Получить экземпляр скрипта
  public static BattleViewController GetInstance () {
    return _instance;
  }


  // Показать панель боя
  public void ShowBattlePanel () {
    battlePanel.Init ();
    
    ShowPanel (battlePanel.gameObject);
    // The availability check runs after the panel is active, so anything it changes on this screen
    // is visible.
    BattleController.GetInstance ().CheckFoFightAvailability ();
  }


  // Показать панель выбора команд для битвы
  public void ShowTeamChoosePanel () {
    teamChoosePanel.Init ();
    ShowPanel (teamChoosePanel.gameObject);
  }





  // Показать панель с затениением заднего фона 
  void ShowUIPanel () {
    tintPanel.SetActive (true);
  }


  // Спрятать панель с затененим заднего фона
  void HideUIPanel () {
    tintPanel.SetActive (false);
  }



  // Вернуться на основную карту уровней
  public void BackToMapButtonClick () {
    SceneManager.LoadScene ("Map");
  }


  // Сделать активной/неактивной кнопку главной кнопки для битвы
  public void MakeEnableFightButton (bool enable)  {
    fightButton.interactable = enable;
  }


  // Клик по кнопке битвы
  public void OnMainBattleButtonClick () {
    // Only the FIND and READY states act on a click. In any other state the click does nothing.
    if (BattleController.GetInstance ().state == BattlePhase.FIND) {
      BattleController.GetInstance ().FindOpponent ();
    }
    else if (BattleController.GetInstance ().state == BattlePhase.READY) {
      BattleController.GetInstance ().DoBattle ();
      // The button is locked once the battle starts, so a second click cannot start another.
      // Unlocking goes through MakeEnableFightButton.
      MakeEnableFightButton (false);
    }
  }



  // Обновить текст на кнопке битвы
  public void UpdateMainButtonText (string text) {
    fightButtonText.text = text;
  }



  // Функция активации только панелек и прятки других
  void ShowPanel (GameObject panel) {
    // Only one panel is active at a time. Showing the already active panel leaves it on, and on
    // the first call there is nothing to hide.
    if (mActivePanel != null && mActivePanel != panel) {
      mActivePanel.SetActive (false);
    }

    mActivePanel = panel;
    mActivePanel.SetActive (true);
  }



  // Показать/спрятать круг ожидания и диалог подбора игроков
  public void ShowProgressDialog (bool show) {
    if (show) {
      findPlayerDialog.Show ();
    }
    else {
      findPlayerDialog.Hide ();
    }
  }



  // Показать победный диалог
  public void ShowWinnerDialog (RewardInfo baseInfo, bool isAdReward) {
    // The handler is attached before the dialog opens. Closing it removes the tint, puts the
    // controller back into preparing and resets the battle panel.
    winDialog.OnHide += () => {
      HideUIPanel ();
      BattleController.GetInstance ().BeginPreparing ();
      SetDefaultBattlePanel ();
    };
    // PlayerWonWindow.Show grants the rewards itself, before the dialog is shown.
    winDialog.GetComponent<PlayerWonWindow> ().Show (baseInfo, isAdReward);

    ShowDialog (winDialog);

  }


  // Показать проигрышный диалог
  public void ShowLoserDialog () {
    loseDialog.OnHide += () => {
      HideUIPanel ();
      BattleController.GetInstance ().BeginPreparing ();
      SetDefaultBattlePanel ();
    };
    ShowDialog (loseDialog);
  }



  // Отобразить диалоговое окно
  void ShowDialog (Dialog dialog) {
    // The tint goes up first. Both result dialogs take it down from their OnHide handlers.
    ShowUIPanel ();
    mActiveDialog = dialog;
    mActiveDialog.Show ();
  }





  public void SetDefaultBattlePanel () {
  }



}
