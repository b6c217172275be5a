/*
 * Edits the player's three-cat battle team. Init copies the saved team into a three-slot working
 * array, fills the grid with the owned cats not already in the team, and lists them in sorted
 * order. The battle view calls Init before activating the panel, so OnEnable shows the fresh team
 * and resizes the grid. The callbacks given to the grid cells and team slots change the array and
 * then rebuild the grid. SubmitTeamChanges writes the array back to the player's team and returns
 * to the battle panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Linq;


public class ChooseTeamPanel : MonoBehaviour {

  // Ширина элемента котика
  public Vector2                              cellSize;

  // Макс. кол-во котиков по кол-ву рядов
  public int                                  rowSize;

  
  // Слоты для формирования команды
  [SerializeField]
  private PvPCollectionItem[]                 playerTeam;
    
  // Контейнер для котиков
  [SerializeField]
  private GridLayoutGroup                     playerCatsContent;

  // Текст с общей силой текущей команды
  [SerializeField]
  private Text                                totalTeamStrength;

  // Кнопка отправки изменений в своей команде
  [SerializeField]
  private Button                              submitButton;


  private List<CatCollectionElement>          playerCats;

  private List<CatInfo>                       currAvailableCats;

  private CatInfo[]                           currPlayerTeam;




  public void Init () {
    // The saved pvpTeam must hold at most three entries, because the loop below writes them into
    // this array by index.
    currPlayerTeam = new CatInfo[3];
    
    for (int i = 0 ; i < playerTeam.Length ; i++) {
      playerTeam[i].Init ((int a) => { TryToRemoveSelectedCatFromTeam (a); });
    }
    
    for (int i = 0 ; i < Player.Instance.GetInfo ().pvpTeam.Count ; i++) {
      currPlayerTeam[i] = Player.Instance.GetInfo ().pvpTeam[i];
    }
    
    currAvailableCats = StaticData.CatParams.Where (x => 
      Player.Instance.GetInfo ().playerCatsList.ContainsKey (x.id) &&
        !currPlayerTeam.Contains (x)).ToList ();
    
    GenerateItems ();
    ShowItems ();
  }


  void OnEnable () {
    FillPlayerTeam ();
    FitCatsContent ();
  }


  // Заполнить команду игрока
  void FillPlayerTeam () {
    // The playerTeam slots must number at least three, since they are indexed by the array's
    // length.
    for (int i = 0 ; i < currPlayerTeam.Length ; i++) {
      playerTeam[i].Show (currPlayerTeam[i].id);
    }

    totalTeamStrength.text = currPlayerTeam.Sum (x => x.strength).ToString ();

    // Submit is enabled only when every slot reports a selected cat. For example, with two of
    // three slots filled it stays disabled.
    if (playerTeam.Where (x => x.isSelected).Count () >= playerTeam.Length) {
      submitButton.interactable = true;
    }
    else {
      submitButton.interactable = false;
    }
  }


  void GenerateItems () {
    if (playerCats == null) playerCats = new List<CatCollectionElement> ();

    ClearItems ();

    currAvailableCats = SortItems (currAvailableCats);

    for (int i = 0 ; i < currAvailableCats.Count () ; i++) {
      CatCollectionElement _cat = Instantiate (StaticData.Prefab [_define.catPvPCollectionElementTag]).GetComponent<CatCollectionElement> ();

      _cat.transform.SetParent (playerCatsContent.transform);
      // SetParent keeps the world transform, so the local scale is reset to fit the grid.
      _cat.transform.localScale = Vector3.one;

      _cat.Init (currAvailableCats [i].id, () => { TryAddSelectedCatToTeam (); }, CollectionType.BATTLE);
      // The prefab's first child holds the name label. The first child of its second child is
      // switched on for the battle view.
      _cat.gameObject.transform.GetChild (0).GetComponent<Text> ().text = Localizator.GetCatName (currAvailableCats [i].id);
      _cat.gameObject.transform.GetChild (1).GetChild (0).gameObject.SetActive (true);

      playerCats.Add (_cat);
    }

    playerCatsContent.GetComponent<SizeFiitter> ().Fit ();
  }


  void ClearItems () {
    for (int i = 0 ; i < playerCats.Count ; i++) {
      Destroy (playerCats [i].gameObject);
    }
    playerCats = new List<CatCollectionElement> ();
  }


  void UpdateItems () {
    ClearItems ();

    currAvailableCats = StaticData.CatParams.Where (x => 
      Player.Instance.GetInfo ().playerCatsList.ContainsKey (x.id) &&
      !currPlayerTeam.Contains (x)).ToList ();

    GenerateItems ();
    ShowItems ();
  }


  void ShowItems () {
    for (int i = 0 ; i < playerCats.Count ; i++) {
      playerCats [i].Show ();
    }
  }


  /// <summary>
  /// Reads the currAvailableCats field rather than the argument. Unique cats come first if they are
  /// available or owned. Other cats that are available follow, ordered by rarity. Other cats that
  /// are not available are dropped.
  /// </summary>
  List<CatInfo> SortItems (List<CatInfo> infoList) {
    List<CatInfo> _res = new List<CatInfo> ();

    _res.AddRange (currAvailableCats.Where (x => x.rarity == Rarity.UNIQUE && (x.available || (!x.available && Player.Instance.GetInfo ().playerCatsList.ContainsKey (x.id)))));
    _res.AddRange (currAvailableCats.Where (x => x.rarity != Rarity.UNIQUE && x.available).OrderBy (x => x.rarity));

    return _res;
  }
  

  void FitCatsContent () {
    // Integer division, so 7 cells with rowSize 3 give 2 rows. The height becomes cellSize.y * 4.
    int rowCount = GetComponentsInChildren<CatCollectionElement> ().Count () / rowSize;
    Vector2 originalSize = playerCatsContent.GetComponent<RectTransform> ().sizeDelta;
    playerCatsContent.GetComponent<RectTransform> ().sizeDelta = new Vector2 (originalSize.x, cellSize.y * (rowCount + 2));
  }
  
  
  void TryAddSelectedCatToTeam () {
    for (int i = 0 ; i < playerTeam.Length ; i++) {
      // Если в текущем слоте нету ничего
      if (!playerTeam [i].isSelected) {

        // First throws if the current selected id has no entry in CatParams.
        currPlayerTeam [i] = StaticData.CatParams.Where (x => x.id == StaticData.gameInfo.currentSelectedCatId).First ();
        
        FillPlayerTeam ();
        UpdateItems ();
        return;
      }
    }
  }
  
  
  void TryToRemoveSelectedCatFromTeam (int index) {
    // The slot gets a default CatInfo, and that value still counts toward the strength sum.
    currPlayerTeam [index] = new CatInfo ();
    
    UpdateItems ();
    FillPlayerTeam ();
  }



  public void SubmitTeamChanges () {
    // All three array entries are stored, including emptied slots.
    Player.Instance.GetInfo ().pvpTeam = new List<CatInfo> ();

    for (int i = 0 ; i < currPlayerTeam.Length ; i++) {
      Player.Instance.GetInfo ().pvpTeam.Add (currPlayerTeam [i]);
    }

    // SendMessage calls OnPlayerTeamChanged on the controller's GameObject by name.
    BattleController.GetInstance ().SendMessage ("OnPlayerTeamChanged");
    BattleViewController.GetInstance ().ShowBattlePanel ();
  }

}
