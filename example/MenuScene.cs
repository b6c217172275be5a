// The scene `Menu` (the main menu, reached from the map's back button): the menu's controllers, the shop,
// the links, the free coins with their menu view, and the windows the scene holds hidden until shown.
using Menu;
using UnityEngine;
using UnityEngine.UI;

public static class MenuScene
{
    public static void Build()
    {
        // MenuController first: MenuViewController's Awake reads its instance. The back key reaches its
        // OnBackClick through BackTracker's SendMessage on the same object.
        var menu = new GameObject("MenuController");
        menu.AddComponent<MenuController>().popupRoot = Hidden(menu, "popupRoot");
        menu.AddComponent<BackTracker>();

        var view = new GameObject("MenuViewController").AddComponent<MenuViewController>();
        Scenes.Set(view, "tint", Hidden(view.gameObject, "tint"));
        Scenes.Set(view, "notConnectionWindow", Hidden(view.gameObject, "notConnectionWindow").AddComponent<AlertDialog>());
        Scenes.Set(view, "noGPSWindow", Hidden(view.gameObject, "noGPSWindow").AddComponent<AlertDialog>());
        var questWindow = Hidden(view.gameObject, "newDailyQuestWindow");
        questWindow.AddComponent<TakeDailyQuestWindow>();
        Scenes.Set(view, "newDailyQuestWindow", questWindow.AddComponent<Dialog>());
        // The switch shows its state on the Image of its own object.
        var sound = Scenes.Child(view.gameObject, "soundButton");
        sound.AddComponent<Image>();
        Scenes.Set(view, "soundButton", sound.AddComponent<SwitchButton>());

        new GameObject("ShopController").AddComponent<ShopController>();
        new GameObject("SocialController").AddComponent<SocialController>();
        new GameObject("FreeCoinsController").AddComponent<FreeCoinsController>();
        new GameObject("FreeCoinsMenuUI").AddComponent<FreeCoinsMenuUI>();
    }

    static GameObject Hidden(GameObject parent, string name)
    {
        var go = Scenes.Child(parent, name);
        go.SetActive(false);
        return go;
    }
}
