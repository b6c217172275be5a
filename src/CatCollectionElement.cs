/*
 * Drives a clickable cell for one cat in a collection view. Init binds the id, a click callback
 * and the collection type. Show hides the cell when the player's level is below the cat's opening
 * level. Otherwise it picks the image by scene and draws either the owned sprite with counts or an
 * enlarged empty silhouette with the button disabled. Clicking an owned cat stores its id as the
 * current selection before invoking the callback.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class CatCollectionElement : MonoBehaviour
{

    public int catID;
    private Image mImage;
    private Button mButton;

    [SerializeField]
    private Text catsCount;
    [SerializeField]
    private Image levelTopImage;
    [SerializeField]
    private Image progressImage;
    [SerializeField]
    private Sprite[] levelTopSprites;

    private System.Action clickCallBack;
    private CollectionType itemType;

    bool isOpened = true;
    private bool isAvailable = true;

    void Awake()
    {
        mButton = GetComponent<Button>();
        // Listeners set up in the scene are dropped, so only the one added by Init handles clicks.
        mButton.onClick.RemoveAllListeners();
    }

    public void Init(int id, System.Action onClickAction, CollectionType type)
    {
        catID = id;
        clickCallBack = onClickAction;
        itemType = type;

        // Init may run again on the same cell; clearing first keeps Click from being registered
        // twice.
        mButton.onClick.RemoveAllListeners();
        mButton.onClick.AddListener(Click);
    }

    public void Show()
    {
        // First throws when StaticData.CatParams has no entry for catID, so Init must have set an
        // id present there.
        CatInfo catInfo = StaticData.CatParams.Where(x => x.id == catID).First();
        isAvailable = Player.Instance.GetInfo().level >= catInfo.levelOpen;

        if (isAvailable)
        {
            gameObject.SetActive(true);


            // Outside BattleScene the sprite sits on the first child and the count label is
            // hidden. In BattleScene the cell's own Image is used and the label stays visible for
            // SetCount.
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "BattleScene")
            {
                mImage = transform.GetChild(0).GetComponent<Image>();
                catsCount.gameObject.SetActive(false);
            }
            else
            {
                catsCount.gameObject.SetActive(true);
                mImage = GetComponent<Image>();
            }

            mButton = GetComponent<Button>();

            // Ownership is a key in the player's cats dictionary; the stored value is the owned
            // count that SetCount reads.
            if (Player.Instance.GetInfo().playerCatsList.ContainsKey(catID))
            {
                isOpened = true;
                Debug.Log(mImage);
                mImage.sprite = StaticData.CatCollectionImages[catID];
                mImage.SetNativeSize();
                SetCount(catInfo.rarity == Rarity.UNIQUE);
                mButton.interactable = true;
                mImage.transform.localScale = Vector3.one;
            }
            else
            {
                // Unowned cats get the first level sprite, an empty bar and a silhouette scaled
                // 1.9 times. Owned cats reset the scale to one, so a reused cell returns to normal
                // size once the cat is acquired.
                levelTopImage.sprite = levelTopSprites[0];
                levelTopImage.SetNativeSize();
                progressImage.fillAmount = 0f;

                mImage.sprite = StaticData.CatCollectionEmptyImages[catID];
                mImage.SetNativeSize();
                mImage.transform.localScale = Vector3.one * 1.9f;

                mButton.interactable = false;
                isOpened = false;
            }
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    private void Click()
    {
        if (isOpened)
        {
            // The selection goes into shared game info before the callback, so the callback can
            // read which cat was chosen.
            StaticData.gameInfo.currentSelectedCatId = catID;
            if (clickCallBack != null)
                clickCallBack();
        }
    }

    private void SetCount(bool isUnique)
    {
        if (itemType == CollectionType.ATLAS)
        {
            if (!isUnique)
            {
                int _count = Player.Instance.GetInfo().playerCatsList[catID];
                // Integer division shows counts of 1000 or more in whole thousands: 2500 becomes
                // "2k", 999 stays "999".
                int _decCount = _count / 1000;
                catsCount.gameObject.SetActive(true);
                catsCount.text = (_decCount == 0 ? _count.ToString() : _decCount.ToString() + "k");

                int spriteIndex = 0;
                // Thresholds are walked in the dictionary's enumeration order. The first one above
                // the count replaces the label with count/threshold and fills the bar. It also
                // picks the level sprite at that position. Example: count 30 with thresholds 10
                // and 50 stops at 50 with index 1, text "30/50", fill 0.6. If no threshold exceeds
                // the count, the thousands label stays.
                foreach (KeyValuePair<int, float> upgradeParam in StaticData.CatUpgradeParams)
                {
                    if (_count < upgradeParam.Key)
                    {
                        catsCount.text = _count.ToString() + "/" + upgradeParam.Key.ToString();
                        // Equivalent to count divided by threshold: 30 and 50 give 1 / (50/30) =
                        // 0.6. A count of 0 divides to infinity and yields a fill of 0.
                        progressImage.fillAmount = 1.0f / ((float)upgradeParam.Key / _count);
                        levelTopImage.gameObject.SetActive(true);
                        levelTopImage.sprite = levelTopSprites[spriteIndex];
                        break;
                    }
                    spriteIndex++;
                }
            }
            else
                catsCount.gameObject.SetActive(false);
        }
        // Battle cells show the cat's strength from its static parameters instead of an owned
        // count.
        if (itemType == CollectionType.BATTLE)
            catsCount.text = StaticData.CatParams.Where(x => x.id == catID).First().strength.ToString();
    }

}
