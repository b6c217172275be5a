// The scene `BattleScene` (PvP, opened from the map's PvP button) and the prefab `Prefab/CatPvPPrefab` of
// its team chooser: the battle controller with its fight animation, the battle UI with the two players'
// panels, the team chooser with its three slots, and the result dialogs. Empty fields are filled by the
// engine stand-in.
using UnityEngine;
using UnityEngine.UI;

public static class BattleScene
{
    public static void Register()
    {
        Host.RegisterScene("BattleScene", Build);
        Host.RegisterPrefab("Prefab/CatPvPPrefab", CatPvPPrefab);
    }

    // A cat of the chooser's grid: its picture on the root, its name first, then the strength field.
    static GameObject CatPvPPrefab()
    {
        var cat = Ui(null, "CatPvPPrefab");
        cat.AddComponent<Image>();
        cat.AddComponent<Button>();
        cat.AddComponent<CatCollectionElement>();
        Ui(cat, "name").AddComponent<Text>();
        Ui(Ui(cat, "strength"), "icon");
        return cat;
    }

    static void Build()
    {
        // The fight animation plays on the view's own Animator and moves the six fighting cats.
        var controller = new GameObject("BattleController").AddComponent<BattleController>();
        var fight = Ui(controller.gameObject, "fightView");
        fight.AddComponent<Animator>();
        var cats = new RectTransform[6];
        for (int i = 0; i < cats.Length; i++)
            cats[i] = (RectTransform)Ui(fight, "cat" + (i + 1)).transform;
        Scenes.Set(fight.AddComponent<BattleView>(), "catsTransform", cats);
        Scenes.Set(controller, "fightView", fight.GetComponent<BattleView>());

        var view = Ui(null, "BattleViewController").AddComponent<BattleViewController>();
        var panel = Ui(view.gameObject, "battlePanel").AddComponent<BattlePanel>();
        Scenes.Set(panel, "selfPlayerInfo", PlayerInfoView(panel.gameObject, PlayerType.PLAYER));
        Scenes.Set(panel, "enemyPlayerInfo", PlayerInfoView(panel.gameObject, PlayerType.ENEMY));
        view.battlePanel = panel;

        // Hidden until a team slot is clicked; the grid sizes itself by its own rows.
        var choose = Ui(view.gameObject, "teamChoosePanel");
        choose.SetActive(false);
        view.teamChoosePanel = choose.AddComponent<ChooseTeamPanel>();
        view.teamChoosePanel.rowSize = 3;
        var slots = new PvPCollectionItem[3];
        for (int i = 0; i < slots.Length; i++)
        {
            slots[i] = Ui(choose, "slot" + (i + 1)).AddComponent<PvPCollectionItem>();
            slots[i].ID = i;
            var image = Ui(slots[i].gameObject, "catImage");
            Ui(image, "cat").AddComponent<Image>();
            Scenes.Set(slots[i], "catImage", image.AddComponent<Image>());
        }
        Scenes.Set(view.teamChoosePanel, "playerTeam", slots);
        var content = Ui(choose, "playerCatsContent");
        var fitter = content.AddComponent<SizeFiitter>();
        fitter.itemsInRowCount = 3;
        Scenes.Set(fitter, "container", content.transform);
        Scenes.Set(view.teamChoosePanel, "playerCatsContent", content.AddComponent<GridLayoutGroup>());

        // The result dialogs are hidden until shown.
        var win = Ui(view.gameObject, "winDialog");
        win.SetActive(false);
        win.AddComponent<PlayerWonWindow>();
        view.winDialog = win.AddComponent<Dialog>();
        view.loseDialog = Ui(view.gameObject, "loseDialog").AddComponent<Dialog>();
        view.loseDialog.gameObject.SetActive(false);
    }

    // One side's panel with its three team slots.
    static BattlePlayerInfoView PlayerInfoView(GameObject panel, PlayerType type)
    {
        var info = Ui(panel, type.ToString()).AddComponent<BattlePlayerInfoView>();
        info.playerType = type;
        var team = new BattleCatElement[3];
        for (int i = 0; i < team.Length; i++)
            team[i] = Ui(info.gameObject, "cat" + (i + 1)).AddComponent<BattleCatElement>();
        Scenes.Set(info, "playerCatTeam", team);
        return info;
    }

    static GameObject Ui(GameObject parent, string name)
    {
        var go = new GameObject(name, typeof(RectTransform));
        if (parent != null)
            go.transform.SetParent(parent.transform, false);
        return go;
    }
}
