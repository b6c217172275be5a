using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Puts the cats, balls and coins of the centre tile on the map, and the lure. A tile's items are
/// made once and kept in StaticData.gameInfo.spawnedItemsList, so coming back to a tile shows the
/// items still left on it.
/// </summary>
public class ObjectGenerator : MonoBehaviour
{
    private static ObjectGenerator _instance;

    /// <summary>
    /// Coins in one coin item, and the kind of ball in a ball item (one ball each).
    /// </summary>
    private const int coinsPerItem = 10;
    private const BallType ballPerItem = BallType.WOOL;

    private List<GameObject> mSpawned = new List<GameObject>();

    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public static ObjectGenerator GetInstance()
    {
        return _instance;
    }

    /// <summary>
    /// Shows the centre tile's items again when the map comes back; before the world is built
    /// there is nothing to show.
    /// </summary>
    public void Run()
    {
        if (World.GetInstance().isInited)
            Generate(World.GetInstance().GetCenterTile().GetInfo().TileTms);
    }

    /// <summary>
    /// Replaces the items on the map with those of the given tile, which must be the centre tile.
    /// </summary>
    public void Generate(Vector2 tileTms)
    {
        for (int i = 0; i < mSpawned.Count; i++)
        {
            if (mSpawned[i] != null)
                Destroy(mSpawned[i]);
        }
        mSpawned.Clear();

        Vector3 tilePos = World.GetInstance().GetCenterTile().transform.position;
        foreach (SpawnItemInfo item in GetItems(tileTms))
        {
            mSpawned.Add(Spawn(item, tileTms, tilePos).gameObject);
        }
        Debug.Log("Tile " + tileTms + ", player at " + World.GetInstance().GetPlayer().GetTransform().position + ": "
            + string.Join(", ", mSpawned.Select(x => x.GetComponent<SpawnedItem>().itemType + " at " + x.transform.position)));
    }

    /// <summary>
    /// A cat of the given rarity at world (x, z), open at the player's level, or any open cat when
    /// none of that rarity is. On a built map it is kept with the centre tile's items.
    /// </summary>
    public void GenerateCatAtPos(Rarity rarity, Vector2 pos)
    {
        List<CatInfo> cats = StaticData.CatParams.Where(x => x.available && x.rarity == rarity).ToList();
        if (cats.Count == 0)
            cats = StaticData.CatParams.Where(x => x.available).ToList();

        SpawnItemInfo item = new SpawnItemInfo() { itemType = SpawnItemType.CAT, itemId = GetRandomCatId(cats), position = pos };
        Vector2 tileTms = Vector2.zero;
        Vector3 tilePos = Vector3.zero;

        if (World.GetInstance().isInited)
        {
            tileTms = World.GetInstance().GetCenterTile().GetInfo().TileTms;
            tilePos = World.GetInstance().GetCenterTile().transform.position;
            item.position = new Vector2(pos.x - tilePos.x, pos.y - tilePos.z);
            GetItems(tileTms).Add(item);
        }
        mSpawned.Add(Spawn(item, tileTms, tilePos).gameObject);
    }

    /// <summary>
    /// The tutorial's first cat at world (x, z). It is in no tile's list.
    /// </summary>
    public SpawnedItem GenerateBeginCat(Vector2 pos)
    {
        SpawnItemInfo item = new SpawnItemInfo() { itemType = SpawnItemType.CAT, itemId = StaticData.gameInfo.currentCatId, position = pos };
        return Spawn(item, Vector2.zero, Vector3.zero);
    }

    /// <summary>
    /// Puts the lure at world (x, z), tagged "Lure" as Decoy looks for it.
    /// </summary>
    public void GenerateLure(Vector2 tileTms, Vector2 target)
    {
        GameObject lure = Instantiate(StaticData.Prefab[_define.lureTag]);
        lure.tag = "Lure";
        lure.transform.SetParent(transform);
        lure.transform.position = new Vector3(target.x, 0f, target.y);
        World.GetInstance().decoy = lure;
    }

    /// <summary>
    /// The tile's items, made on the first visit. The amounts fall as the player's level rises
    /// (MapItemsBalanceInfo keys 1 to 6 by level).
    /// </summary>
    private List<SpawnItemInfo> GetItems(Vector2 tileTms)
    {
        if (!StaticData.gameInfo.spawnedItemsList.ContainsKey(tileTms))
        {
            MapItemInfo balance = StaticData.MapItemsBalanceInfo[Mathf.Clamp(Player.Instance.GetInfo().level, 1, StaticData.MapItemsBalanceInfo.Count)];
            List<SpawnItemInfo> items = new List<SpawnItemInfo>();
            float half = World.GetInstance().tileSize / 2;

            for (int i = 0; i < balance.cats + balance.balls + balance.coins; i++)
            {
                SpawnItemInfo item = new SpawnItemInfo();
                if (i < balance.cats)
                {
                    item.itemType = SpawnItemType.CAT;
                    item.itemId = GetRandomCatId(StaticData.CatParams.Where(x => x.available).ToList());
                }
                else if (i < balance.cats + balance.balls)
                {
                    item.itemType = SpawnItemType.BALL;
                    item.itemId = (int)ballPerItem;
                }
                else
                {
                    item.itemType = SpawnItemType.MONEY;
                    item.itemId = coinsPerItem;
                }
                item.position = new Vector2(Random.Range(-half, half), Random.Range(-half, half));
                items.Add(item);
            }
            StaticData.gameInfo.spawnedItemsList.Add(tileTms, items);
        }
        return StaticData.gameInfo.spawnedItemsList[tileTms];
    }

    private int GetRandomCatId(List<CatInfo> cats)
    {
        return cats[Random.Range(0, cats.Count)].id;
    }

    private SpawnedItem Spawn(SpawnItemInfo item, Vector2 tileTms, Vector3 tilePos)
    {
        string prefab = item.itemType == SpawnItemType.CAT ? _define.catTag : item.itemType == SpawnItemType.BALL ? _define.ballTag : _define.moneyTag;
        GameObject obj = Instantiate(StaticData.Prefab[prefab]);
        obj.transform.SetParent(transform);
        obj.transform.position = new Vector3(tilePos.x + item.position.x, 0f, tilePos.z + item.position.y);

        Catchable catchable = obj.GetComponent<Catchable>();
        catchable.Init(item, tileTms);
        return catchable;
    }
}
