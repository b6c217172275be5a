/*
 * Pages through the comic shown before the tutorial, treating each child transform as one page.
 * Start shows the first page; each NextPage call swaps to the following page, and the call after
 * the last page logs completion, hides the comic and saves isComicsShown. Closing then either
 * initializes ads or loads and runs the tutorial.
 */
using System.Collections.Generic;
using UnityEngine;
using Parse;

public class MapComicsController : MonoBehaviour {

    private Transform[] pages;
    private int currPageIdx;

	void Start () {
        pages = new Transform[this.transform.childCount];
        for (int i = 0; i < pages.Length; i++)
        {            
            pages[i] = this.transform.GetChild(i);
        }
        // At least one child is required, or indexing page 0 fails.
        pages[0].gameObject.SetActive(true);
        CustomeAnalitics.Tutorial("ComicsStart");
	}

    public void NextPage()
    {
        ++currPageIdx;

        // With three pages, the first two calls move to pages 2 and 3, and the third call reaches
        // index 3 and closes; the last page itself stays active under the hidden parent.
        if (currPageIdx == pages.Length)
        {
            Analytics.LogEvent(_define.tutorialStepComplete, new Dictionary<string, object>(){
                {"step 1", true}
            });
            CustomeAnalitics.Tutorial("ComicsFinish");
            CloseComics();
            return;
        }

        pages[currPageIdx - 1].gameObject.SetActive(false);
        pages[currPageIdx].gameObject.SetActive(true);
    }

    private void CloseComics()
    {
        this.gameObject.SetActive(false);
        StaticData.isComicsShown = true;
        StaticData.SaveData();

        // This completes the ad setup that LoadingController skips while the comic is unseen; in
        // every other case the tutorial is started here.
        if (StaticData.availableAd && StaticData.tutorial == false)
        {
            Dordevel.Dordevel.getInstance().Init(true, true);
            StaticData.isBannerRequested = true;
        }
        else
        {
            TutorialManager.GetInstance().LoadState();
            TutorialManager.GetInstance().Run();
        }
    }
}
