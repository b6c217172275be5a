/*
 * Fills a detail window for one cat from static data and the owned count. It finds the first
 * upgrade threshold the count has not reached and uses it to show progress, boosted strength and a
 * level badge.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class CatDetailInfoWindow : MonoBehaviour {

    [SerializeField] private Text catNameText;
    [SerializeField] private Image catImage;
    [SerializeField] private Text rarityText;
    [SerializeField] private Text quanityText;
    [SerializeField] private Text catFrolicText;
    [SerializeField] private Text catAmount;
    [SerializeField] private Image progressImage;
    [SerializeField] private Sprite[] levelTopSprites;
    [SerializeField] private Image levelTopImage;

    public void Init(int catId) {
        var rarity = StaticData.CatParams.Where(x => x.id == catId).First().rarity;
        catNameText.text = Localizator.GetCatName(catId);
        catImage.sprite = StaticData.CatImages[catId];
        catImage.SetNativeSize();
        catImage.transform.localScale = Vector3.one * 1.4f;
        rarityText.text = Localizator.GetRarityText(rarity);
        var catsCount = Player.Instance.GetInfo().playerCatsList[catId];
        var currLvl = 0;
        levelTopImage.gameObject.SetActive(false);
        // Thresholds are checked in enumeration order, so the first key above the owned count is
        // taken. If the count reaches every key, the loop ends with the badge hidden and the
        // amount, strength and progress left as they were.
        foreach (var catLvlParam in StaticData.CatUpgradeParams) {
            if (catsCount < catLvlParam.Key) {
                catAmount.text = catsCount.ToString() + "/" + catLvlParam.Key.ToString();
                catFrolicText.text = ((int)(StaticData.CatParams.Where(x => x.id == catId).First().strength * catLvlParam.Value)).ToString();
                // Equals the count divided by the threshold: 3 of 5 fills 0.6, and a count of 0
                // divides to infinity and fills 0.
                progressImage.fillAmount = 1.0f / (catLvlParam.Key / (float)catsCount);
                levelTopImage.gameObject.SetActive(true);
                // Uses the index before this threshold; a count already below the first
                // threshold takes the first sprite.
                levelTopImage.sprite = levelTopSprites[Mathf.Max(currLvl - 1, 0)];
                break;
            }
            currLvl++;
        }
    }

}
