using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Seasonal stocks. At each start a stock begins while the time is within its span and ends
/// after it. While one runs, every third start (StaticData.stockDialogCounter, as the banners
/// count) shows the StockDialog under the map's UIController, with the holiday music. One
/// instance, kept across scenes.
/// </summary>
public class StockManager : MonoBehaviour
{
    private static StockManager _instance;

    public static StockManager GetInstance()
    {
        if (_instance == null)
        {
            _instance = new GameObject("StockManager").AddComponent<StockManager>();
            DontDestroyOnLoad(_instance.gameObject);
        }
        return _instance;
    }

    public void Init()
    {
        long now = ConnectionManager.GetTime();
        int year = DateTimeOffset.FromUnixTimeSeconds(now).Year;
        // Halloween, every year: from October 31 until November 11, as its dialog text says.
        long begin = new DateTimeOffset(year, 10, 31, 0, 0, 0, TimeSpan.Zero).ToUnixTimeSeconds();
        long end = new DateTimeOffset(year, 11, 11, 0, 0, 0, TimeSpan.Zero).ToUnixTimeSeconds();
        BaseStock halloween = new HalloweenStock(1, begin, end, now >= begin);

        if (halloween.available && !halloween.CheckExpiration())
        {
            halloween.BeginStock();
            if (!StaticData.tutorial && StaticData.stockDialogCounter++ % 3 == 0)
            {
                StopAllCoroutines();
                StartCoroutine(ShowStockDialog("halloween_text"));
            }
        }
        else
        {
            halloween.EndStock();
        }
    }

    IEnumerator ShowStockDialog(string text)
    {
        // The dialog is in the map scene, which comes after the splash.
        yield return new WaitUntil(() => UIController.GetInstance() != null);
        StockDialog dialog = UIController.GetInstance().GetComponentInChildren<StockDialog>(true);
        dialog.SetMessageLocalizedText(text);
        dialog.GetComponentInChildren<AudioSource>(true).clip = StaticData.Audio["christ_music"];
        dialog.Show();
    }
}
