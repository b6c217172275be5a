using System;
using System.IO;
using System.Linq;
using Map;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class LureTests
{
    [Fact]
    public void Explore3()
    {
        MapPlay.StartMap(Launch.NewDataFolder(), () => Player.Instance.GetInfo().lureCount = Base64Xor.Encode("0"));
        MapViewController.GetInstance().OnCreateLureButtonClick();
        Host.RunFrames(1);
        var alert = GameObject.Find("alertWindow");
        Console.WriteLine("alert " + (alert != null));
        alert.GetComponent<AlertDialog>().OnOkClick();
        Host.RunFrames(1);
        var shop = GameObject.Find("shopPanel");
        Console.WriteLine("shop " + (shop != null) + " " + shop.GetComponentInChildren<ScrollRect>().content.anchoredPosition + " lure " + (World.GetInstance().decoy != null));
    }
}
