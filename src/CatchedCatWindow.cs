using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The caught-cat popup: the cat of gameInfo.currentCatId with its name and rarity.
/// </summary>
public class CatchedCatWindow : MonoBehaviour
{
    [SerializeField]
    private Text catNameText;
    [SerializeField]
    private Image catImage;
    [SerializeField]
    private Text rarityText;

    public void Init()
    {
        int catId = StaticData.gameInfo.currentCatId;
        catNameText.text = Localizator.GetCatName(catId);
        catImage.sprite = StaticData.CatImages[catId];
        rarityText.text = Localizator.GetRarityText(StaticData.CatParams.Where(x => x.id == catId).First().rarity);
    }
}
