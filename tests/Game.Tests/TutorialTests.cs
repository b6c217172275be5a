using System;
using System.Linq;
using Game;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class TutorialTests
{
    static T Field<T>(object o, string name)
    {
        return (T)o.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(o);
    }
    static void Step(string s)
    {
        var tm = TutorialManager.GetInstance();
        Console.WriteLine("=== " + s + " step=" + (tm == null ? "-" : Field<object>(tm, "currStep").ToString()) + " scene=" + SceneManager.GetActiveScene().name + " state=" + (CameraSceneController.GetInstance() == null ? "-" : CameraSceneController.GetInstance().State.ToString()));
    }

    [Fact]
    public void Explore()
    {
        string data = Launch.NewDataFolder();
        Program.Start(data);
        PlayerPrefs.SetInt(_define.firstRunKey, 0);
        StaticData.tutorial = true;
        StaticData.isComicsShown = false;
        StaticData.lurepartutorial = false;
        StaticData.gameInfo.currentCatId = 1;
        Player.Instance.GetInfo().sex = PlayerSex.NONE;
        Player.Instance.GetInfo().name = string.Empty;
        for (int i = 0; i < 1000 && SceneManager.GetActiveScene().name != "map"; i++)
            Host.RunFrames(1);
        Host.RunFor(1);
        Step("map up");
        var comics = Object.FindObjectOfType<MapComicsController>();
        Console.WriteLine("comics " + (comics != null) + " " + GameObject.Find("page0"));
        for (int i = 0; i < 3; i++) comics.NextPage();
        Host.RunFrames(1);
        Step("comics closed");
        var tm = TutorialManager.GetInstance();
        tm.CloseNpsDialog();
        Host.RunFrames(1);
        Step("npc closed");
        var sexes = Object.FindObjectOfType<ButtonHighlightGroup>();
        sexes.buttons[1].GetComponent<Button>().onClick.Invoke();
        sexes.Approve();
        Host.RunFrames(1);
        Step("approved");
        var cat = Object.FindObjectsOfType<Catchable>();
        Console.WriteLine("cats " + string.Join(",", cat.Select(c => c.transform.position + " " + c.IsAvailable())));
        Console.WriteLine("cam " + Camera.main + " " + Camera.main.transform.position);
        MapPlay.Tap(cat[0]);
        Host.RunFrames(1);
        Step("tapped");
        var swipe = Object.FindObjectOfType<ThrowDetector>();
        Input.PressPointer(new Vector2(540, 600), swipe.gameObject);
        Input.ReleasePointer(new Vector2(540, 1080));
        Host.RunFor(4);
        Step("thrown");
        Console.WriteLine("catched " + (GameObject.Find("catchedCatWindow") != null) + " cats " + string.Join(",", Player.Instance.GetInfo().playerCatsList.Select(x => x.Key + ":" + x.Value)));
        Console.WriteLine("windows " + string.Join(",", Object.FindObjectsOfType<Dialog>().Select(d => d.name)));
        GameObject.Find("catchedCatWindow").GetComponent<AlertDialog>().OnOkClick();
        GameViewController.GetInstance().OnGameBackButtonClick();
        Host.RunFrames(1);
        Step("back");
        Console.WriteLine("windows " + string.Join(",", Object.FindObjectsOfType<Dialog>().Select(d => d.name)));
        int coins0 = Convert.ToInt32(Base64Xor.Decode(Player.Instance.GetInfo().money));
        while (GameObject.Find("getAchieveWindow") != null) GameObject.Find("getAchieveWindow").GetComponent<AlertDialog>().OnOkClick();
        Console.WriteLine("coins after achieves " + coins0 + " -> " + Base64Xor.Decode(Player.Instance.GetInfo().money));
        GameObject.Find("tutorialHintWindow").GetComponent<AlertDialog>().OnOkClick();
        Step("hint closed");
        TutorialManager.GetInstance().CheckState();
        Step("lure tapped");
        for (int t = 0; t < 20; t++)
        {
            Host.RunFor(1);
            var items = Object.FindObjectsOfType<Catchable>();
            Console.WriteLine("t" + t + " lure " + GameObject.FindGameObjectWithTag("Lure") + " cats " + string.Join(",", items.Select(c => c.transform.position + " " + c.IsAvailable())));
            var near = items.FirstOrDefault(c => c.IsAvailable());
            if (near != null && CameraSceneController.GetInstance().State == GameState.MAP_VIEW)
            {
                MapPlay.Tap(near);
                Step("lure cat tapped");
                var swipe2 = Object.FindObjectOfType<ThrowDetector>();
                Input.PressPointer(new Vector2(540, 600), swipe2.gameObject);
                Input.ReleasePointer(new Vector2(540, 1080));
                Host.RunFor(4);
                Step("lure cat thrown");
                Console.WriteLine("windows " + string.Join(",", Object.FindObjectsOfType<Dialog>().Select(d => d.name)));
                GameObject.Find("catchedCatWindow").GetComponent<AlertDialog>().OnOkClick();
                GameViewController.GetInstance().OnGameBackButtonClick();
                Step("lure back");
            }
        }
        Step("lure over");
    }
}
