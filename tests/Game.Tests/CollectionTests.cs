/*
 * Opens the map's collection panel for a player at level 10 with four owned cats. Then reads the
 * grid's active elements, their child objects by name, and the details window. The tests check
 * which cats are listed and in what order, each element's count, bar and badge, and the grid's
 * height. They also check the details shown for an owned cat and the locked look of one not
 * caught.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The cat collection on the map: its grid of cats and a cat's details.
public class CollectionTests
{
    // The map at level 10 with cat 1 caught 7 times, cat 2 once, cat 3 15 times and the unique cat 70
    // once; the collection panel opened. Gives the grid's shown elements in order.
    static List<CatCollectionElement> OpenCollection()
    {
        MapPlay.StartMap(Launch.NewDataFolder());
        var info = Player.Instance.GetInfo();
        info.level = 10;
        // Called after the level is set, and before the owned list is replaced.
        StaticData.CheckOutCatInfo();
        // Cleared so these four cats are the only ones owned.
        info.playerCatsList.Clear();
        info.playerCatsList.Add(1, 7);
        info.playerCatsList.Add(2, 1);
        info.playerCatsList.Add(3, 15);
        info.playerCatsList.Add(70, 1);

        UIController.GetInstance().ShowCollectionPanel();
        // A frame for the panel to fill its grid.
        Host.RunFrames(1);
        var grid = GameObject.Find("playerCatsContent").transform;
        // Only active children are kept, since the grid may hold inactive elements.
        return Enumerable.Range(0, grid.childCount).Select(i => grid.GetChild(i))
            .Where(x => x.gameObject.activeSelf).Select(x => x.GetComponent<CatCollectionElement>()).ToList();
    }

    static CatCollectionElement Element(List<CatCollectionElement> grid, int id)
    {
        // Single throws when the id is absent or listed twice, so each lookup also checks for
        // duplicates.
        return grid.Single(x => x.catID == id);
    }

    static CatDetailInfoWindow DetailWindow()
    {
        return GameObject.Find("UIController").transform.Find("catDetailWindow").GetComponent<CatDetailInfoWindow>();
    }

    static T Part<T>(Component owner, string field) where T : Component
    {
        // Looks up a child object by its name.
        return owner.transform.Find(field).GetComponent<T>();
    }

    [Fact]
    public void TheGridHoldsTheOpenAndOwnedCatsUniqueFirstWithCountsAndSteps()
    {
        var grid = OpenCollection();

        // A unique cat is listed when available, any other when it opens at level 10 or below, and
        // any owned cat is listed regardless.
        var expected = StaticData.CatParams.Where(x => (x.rarity == Rarity.UNIQUE ? x.available : x.levelOpen <= 10)
            || Player.Instance.GetInfo().playerCatsList.ContainsKey(x.id)).Select(x => x.id);
        Assert.Equal(expected.OrderBy(x => x), grid.Select(x => x.catID).OrderBy(x => x));
        Assert.Contains(70, grid.Select(x => x.catID));
        Assert.DoesNotContain(45, grid.Select(x => x.catID));
        var rarities = grid.Select(x => StaticData.CatParams.First(c => c.id == x.catID).rarity).ToList();
        int uniques = rarities.Count(x => x == Rarity.UNIQUE);
        // Unique cats come first, then the rest in ascending rarity.
        Assert.All(rarities.Take(uniques), x => Assert.Equal(Rarity.UNIQUE, x));
        var rest = rarities.Skip(uniques).ToList();
        Assert.Equal(rest.OrderBy(x => x), rest);

        // count / next step, the bar filled by the count's share of it, the step's badge
        foreach (var (id, text, fill, badge) in new[] { (1, "7/15", 7f / 15, 2), (2, "1/5", 1f / 5, 1), (3, "15/50", 15f / 50, 3) })
        {
            var element = Element(grid, id);
            Assert.Equal(text, Part<Text>(element, "catsCount").text);
            Assert.Equal(fill, Part<Image>(element, "progressImage").fillAmount, 4);
            Assert.Equal("level_top_" + (badge + 1), Part<Image>(element, "levelTopImage").sprite.name);
            Assert.Same(StaticData.CatCollectionImages[id], element.transform.GetChild(0).GetComponent<Image>().sprite);
        }
        // The unique cat 70 shows no count.
        Assert.False(Part<Text>(Element(grid, 70), "catsCount").gameObject.activeSelf);

        // the next cats open at level 15
        var panel = Object.FindObjectOfType<CatCollectionPanel>();
        Assert.True(Part<RectTransform>(panel, "notAvailableCatsLabel").gameObject.activeSelf);
        Assert.Equal(Localizator.GetTextValue(_define.notAvailableCats) + " 15", Part<Text>(panel, "notAvailableCatsText").text);
        // the grid is sized to hold its rows of three, no more
        var content = (RectTransform)grid[0].transform.parent;
        // Rows of three at 200 each: 7 children give (7 + 2) / 3 = 3 rows, 600 high.
        Assert.Equal((content.childCount + 2) / 3 * 200f, content.sizeDelta.y);
    }

    [Fact]
    public void ClickingAnOwnedCatOpensItsDetails()
    {
        var grid = OpenCollection();

        Element(grid, 1).GetComponent<Button>().onClick.Invoke();

        Assert.Equal(1, StaticData.gameInfo.currentSelectedCatId);
        var window = DetailWindow();
        Assert.True(window.gameObject.activeSelf);
        Assert.Equal(Localizator.GetCatName(1), Part<Text>(window, "catNameText").text);
        Assert.Same(StaticData.CatImages[1], Part<Image>(window, "catImage").sprite);
        Assert.Equal(Localizator.GetRarityText(Rarity.COMMON), Part<Text>(window, "rarityText").text);
        Assert.Equal("7/15", Part<Text>(window, "catAmount").text);
        // strength 14 times the multiplier of the step 15
        Assert.Equal(((int)(14 * 1.4f)).ToString(), Part<Text>(window, "catFrolicText").text);
        Assert.Equal(7f / 15, Part<Image>(window, "progressImage").fillAmount, 4);
        Assert.Equal("level_top_2", Part<Image>(window, "levelTopImage").sprite.name);

        // a count below the first step shows the first badge
        Player.Instance.GetInfo().playerCatsList[1] = 0;
        Element(grid, 1).GetComponent<Button>().onClick.Invoke();
        Assert.Equal("level_top_1", Part<Image>(window, "levelTopImage").sprite.name);
    }

    [Fact]
    public void ACatNotCaughtYetShowsItsSilhouetteAndCannotBeClicked()
    {
        var grid = OpenCollection();
        // Preset to 2, so the test can see that clicking cat 4 leaves it unchanged.
        StaticData.gameInfo.currentSelectedCatId = 2;
        // Cat 4 is listed but not owned.
        var element = Element(grid, 4);

        element.GetComponent<Button>().onClick.Invoke();

        Assert.False(element.GetComponent<Button>().interactable);
        Assert.Same(StaticData.CatCollectionEmptyImages[4], element.transform.GetChild(0).GetComponent<Image>().sprite);
        Assert.Equal(2, StaticData.gameInfo.currentSelectedCatId);
        Assert.False(DetailWindow().gameObject.activeSelf);
    }
}
