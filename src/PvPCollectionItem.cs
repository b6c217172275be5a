/*
 * One slot in a PvP team picker. Show fills the slot from a cat id, where 0 means empty. A click
 * on a filled slot empties it and reports the slot's ID through the callback passed to Init.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using System;

public class PvPCollectionItem : MonoBehaviour
{
    public int ID;
    public int catID;
    public bool isSelected;
    [SerializeField]
    private Image catImage;
    [SerializeField]
    private GameObject forceField;
    [SerializeField]
    private Text forceValue;
    private System.Action<int> callBack;

    public void Init(Action<int> callBack)
    {
        this.callBack = callBack;
    }

    public void Show(int catID)
    {
        this.catID = catID;
        // An id of 0 marks an empty slot: it is not selectable and the strength badge is hidden.
        if (catID == 0)
        {
            isSelected = false;
            forceField.SetActive(false);
            catImage.transform.GetChild(0).GetComponent<Image>().sprite = StaticData.CatCollectionEmptyImages[1];
        }
        else
        {
            isSelected = true;
            // First throws if no CatParams entry has this id, so any non-zero catID must exist in
            // the static data.
            CatInfo cat = StaticData.CatParams.Where(x=>x.id == catID).First();
            // The sprite goes on the first child of catImage, not on catImage itself.
            catImage.transform.GetChild(0).GetComponent<Image>().sprite = StaticData.CatCollectionImages[catID];
            forceValue.text = cat.strength.ToString();
            forceField.SetActive(true);
        }
    }

    public void SetDefault()
    {
        isSelected = false;
        forceField.SetActive(false);
        catImage.transform.GetChild(0).GetComponent<Image>().sprite = StaticData.CatCollectionEmptyImages[1];
    }

    public void OnClickHandler()
    {
        // Clicks on empty slots do nothing, so the callback fires only when a cat is actually
        // removed.
        if (isSelected)
        {
            SetDefault();
            if (callBack != null)
                callBack(this.ID);
        }
    }
}
