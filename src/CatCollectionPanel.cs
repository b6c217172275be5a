/*
 * Builds a grid of cat collection elements from static cat data, and shows a label with the next
 * level at which another cat unlocks. Init filters and sorts the cats, creates one element per cat
 * and then shows them all. OnEnable refreshes the label again, and Update keeps the label placed
 * just below the grid's bottom edge.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using _Object = UnityEngine.Object;

public class CatCollectionPanel : MonoBehaviour
{
	#region References
	[SerializeField] private UnityEngine.UI.GridLayoutGroup playerCatsContent;
	[SerializeField] private GameObject notAvailableCatsLabel;
	[SerializeField] private Text notAvailableCatsText;
	#endregion

	#region Parameters
	public Vector2 cellSize;
	
	public int rowSize;
	#endregion
	
	#region PrivateProperties
	private List<CatCollectionElement> playerCats;
	
	private List<CatInfo> currAvailableCats;
	
	private Vector2 defaultResolution;
	
	private float newHeight;
	
	private float newWidth;
	
	private Vector3 notAvailableLabelPos;
	#endregion
	
	#region Init
	/// <summary>
	/// Items are built only on the first call, while currAvailableCats is still null; later calls
	/// only refresh the label and show the existing elements.
	/// </summary>
	public void Init()
	{
		defaultResolution.x = 720;
		defaultResolution.y = 1280;
		
		if (currAvailableCats == null)
		{
			// Keeps cats flagged available, plus unavailable cats the player already owns in
			// playerCatsList.
			currAvailableCats = StaticData.CatParams.Where(x => x.available == true || (x.available == false && Player.Instance.GetInfo().playerCatsList.ContainsKey(x.id))).ToList();
			
			GenerateItems();
		}
		
		CheckAvailability();
		ShowItems();
	}
	#endregion
	
	#region LifeCircle
	private void OnEnable()
	{
		CheckAvailability();
	}
	#endregion
	
	#region Methods
	// Выравнивание размеров ячейки грида по текущему размеру, чтобы не имела значение размерность.
	private void ScaleGrid()
	{
		var currSizes = new Vector2(Screen.width, Screen.height);

		newWidth = cellSize.x * currSizes.x / defaultResolution.x;
		newHeight = cellSize.y * currSizes.y / defaultResolution.y;

		playerCatsContent.cellSize = new Vector2(newWidth, newHeight);
	}

	private void GenerateItems()
	{
		// ClearItems loops over playerCats, so the list must exist before it runs.
		if (playerCats == null)
		{
			playerCats = new List<CatCollectionElement>();
		}
		
		// Clear elements
		ClearItems();

		// Sort collection
		currAvailableCats = SortItems(currAvailableCats);

		for (int i = 0; i < currAvailableCats.Count(); i++)
		{
			var element = _Object.Instantiate(StaticData.Prefab[_define.catCollectionElementTag]).GetComponent<CatCollectionElement>();
			element.transform.SetParent(playerCatsContent.transform);
			// Resets the scale after reparenting, because SetParent keeps world scale by default
			// and the parent's scale would otherwise change the element.
			element.transform.localScale = Vector3.one;
			element.Init(currAvailableCats[i].id, UIController.GetInstance().ShowCatDetailWindow, CollectionType.ATLAS);
			
			playerCats.Add(element);
		}

		playerCatsContent.GetComponent<SizeFiitter>().Fit();
	}

	private void ClearItems()
	{
		for (int i = 0; i < playerCats.Count; i++)
		{
			_Object.Destroy(playerCats[i].gameObject);
		}

		playerCats = new List<CatCollectionElement>();
	}

	private void ShowItems()
	{
		for (int i = 0; i < playerCats.Count; i++)
		{
			playerCats[i].Show();
		}
	}

	// Сортировка элементов. Уникания первыми, далее по редкости.
	private List<CatInfo> SortItems(List<CatInfo> infoList)
	{
		List<CatInfo> sortedList = new List<CatInfo>();

		// Unique cats come first, in list order, whether they are available or owned.
		sortedList.AddRange(currAvailableCats.Where(x => x.rarity == Rarity.UNIQUE && (x.available == true || (x.available == false && Player.Instance.GetInfo().playerCatsList.ContainsKey(x.id))))); // Только доступные уникальные

		// Available non-unique cats follow, ordered by Rarity value; non-unique cats that are
		// owned but unavailable are left out of the result.
		sortedList.AddRange(currAvailableCats.Where(x => x.rarity != Rarity.UNIQUE && x.available == true).OrderBy(x => x.rarity)); // Остальные доступные

		return sortedList;
	}
	
	// Проверка условий открытия для котов. Т.е. уровня, когда появится очередной кот, и надпись об этом.
	private void CheckAvailability()
	{
		// Cats still locked at the player's level, lowest unlock level first; e.g. player level 5
		// with unlock levels 3, 7 and 9 gives 7 and 9, and the label shows 7.
		var notAvailable = StaticData.CatParams.OrderBy(x => x.levelOpen).Where(x => x.levelOpen > Player.Instance.GetInfo().level);
		
		if (notAvailable != null && notAvailable.Count() != 0)
		{
			SetActiveNoAvailableCatsLabel(true, notAvailable.First().levelOpen);
		}
		else
		{
			SetActiveNoAvailableCatsLabel(false, 0);
		}
	}
	
	// Активация и установка текста о скрытых котах.
	private void SetActiveNoAvailableCatsLabel(bool isActive, int level)
	{
		notAvailableLabelPos = new Vector3();

		if (isActive)
		{
			notAvailableCatsLabel.SetActive(isActive);
			notAvailableCatsText.text = Localizator.GetTextValue(_define.notAvailableCats) + " " + level;
		}
		else
		{
			notAvailableCatsLabel.SetActive(isActive);
		}
	}
	
	private void Update()
	{
		// Выравнивание поля "Скоро!" чтобы попадало точно под нижний конец грида
		if (notAvailableCatsLabel.activeSelf)
		{
			var height = notAvailableCatsLabel.GetComponent<RectTransform>().rect.height / 2;
			// Sets the label's y to its half height minus 50, measured down from the grid's
			// bottom; e.g. a grid 800 high at y 0 and a label 40 high give -800 + 0 + 20 - 50 =
			// -830.
			notAvailableCatsLabel.transform.localPosition = new Vector3(0, (-1 * playerCatsContent.GetComponent<RectTransform>().rect.height) + playerCatsContent.transform.localPosition.y + height - 50, 0);
		}
	}
	#endregion
}
