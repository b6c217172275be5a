/*
 * Fills one achievement row from the AchievmentManager entry whose id equals the id field. Show
 * finds that entry and passes it to FillInfo, which sets localized text, icon and bar colour, then
 * shows either a full bar with the done mark or the current progress.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class AchievementElement : MonoBehaviour
{
    public int id;
    [SerializeField]
    private Image achieveIcon;
    [SerializeField]
    private Text achieveName;
    [SerializeField]
    private Text achieveDescr;
    [SerializeField]
    private GameObject doneMark;
    [SerializeField]
    private Text progressText;
    [SerializeField]
    private ImageSlider progressBar;

    public void Show()
    {
        achieveIcon.sprite = StaticData.AchievementImages[id];
        progressBar.SetFillColor(StaticData.AchieveColors[id]);
        // First throws when no entry has this id.
        Achieve ach = AchievmentManager.GetInstance().GetAchievs().Where(x => { return x.id == id; }).First();
        FillInfo(ach);
    }

    private void FillInfo(Achieve ach)
    {
        achieveName.text = Localizator.GetAchiveName(id);
        achieveDescr.text = Localizator.GetAchiveText(id);
        achieveIcon.sprite = StaticData.AchievementImages[id];
        progressBar.SetFillColor(StaticData.AchieveColors[id]);

        // Completed means absent from the incomplete list, regardless of the counts on ach.
        if (CheckIsCompleted(id))
        {
            progressBar.SetValue(1);
            doneMark.SetActive(true);
        }
        else
        {
            progressBar.SetValue(ach.GetProgress());
            // currCount 3 and necessCount 10 give "3/10".
            progressText.text = ach.currCount + "/" + ach.necessCount;
            doneMark.SetActive(false);
        }

    }

    private bool CheckIsCompleted(int id)
    {
        return AchievmentManager.GetInstance().GetIncompletedAchievs().Where(x => x.id == id).Count() == 0;
    }
}
