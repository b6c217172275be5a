/*
 * Fills a detail window for one achievement id. The name, image, bar colour and description come
 * from localized and static tables indexed by that id. The progress bar and its text depend on
 * whether the id is still in the achievement manager's incomplete list. A completed achievement
 * shows a full bar and a localized "completed" label. Otherwise the matching incomplete entry
 * supplies the fill fraction and a current/needed count.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class AchieveDetailWindow : MonoBehaviour
{
    [SerializeField]
    private Text achNameText;
    [SerializeField]
    private Image achImage;
    [SerializeField]
    private ImageSlider achProgress;
    [SerializeField]
    private Text achDescrText;
    [SerializeField]
    private Text progressText;

    public void Show(int id)
    {
        achNameText.text = Localizator.GetAchiveName(id);
        achImage.sprite = StaticData.AchievementImages[id];
        achProgress.SetFillColor(StaticData.AchieveColors[id]);
        if (CheckIsCompleted(id))
        {
            achProgress.SetValue(1f);
            progressText.text = Localizator.GetTextValue(_define.achieveProgressCompletedText);
        }
        else
        {
            // First finds a match here because CheckIsCompleted just returned false, so at least
            // one incomplete entry has this id; the list is fetched a second time for this lookup.
            Achieve achieve = AchievmentManager.GetInstance().GetIncompletedAchievs().Where(x => x.id == id).First();
            achProgress.SetValue(achieve.GetProgress());
            progressText.text = achieve.currCount.ToString() + "/" + achieve.necessCount.ToString();
        }
        achDescrText.text = Localizator.GetAchiveText(id);


    }

    private bool CheckIsCompleted(int id)
    {
        // An id counts as completed when no incomplete entry carries it, so an id the manager does
        // not track at all also reads as completed.
        return (AchievmentManager.GetInstance().GetIncompletedAchievs().Where(x => x.id == id).Count() == 0);
    }
}
