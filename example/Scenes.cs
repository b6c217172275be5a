// The scenes and prefabs the scripts load, built as the engine's loader would build them from the
// scene files: root objects with their script components and what the scripts look up beyond their
// own fields (objects found by name or tag, children, array contents). Empty fields are filled by
// the engine stand-in.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        Host.RegisterScene("preloading", Preloading);
        MapScene.Register();
        BattleScene.Register();
        Host.RegisterScene("Menu", MenuScene.Build);
        Host.RegisterScene("Match3Scene", () => { }); // the match-3 game: no script of this project
    }

    // Sets a serialized field as the scene file would.
    public static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    public static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    static void Preloading()
    {
        var loading = new GameObject("LoadingController").AddComponent<LoadingController>();
        var panel = new GameObject("Panel");
        Child(panel, "splash1");
        Child(panel, "splash2");
        var splash3 = Child(panel, "splash3");
        Child(splash3, "Image").AddComponent<Image>();
        Set(loading, "splash3", splash3);
        Set(loading, "anims", new GameObject[28]);
    }
}
