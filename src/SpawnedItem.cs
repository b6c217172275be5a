using UnityEngine;

/// <summary>
/// An item that ObjectGenerator put on the map, with the info it was made from and the tile whose
/// list holds that info.
/// </summary>
public class SpawnedItem : MonoBehaviour
{
    public SpawnItemType itemType;

    protected SpawnItemInfo mInfo;
    protected Vector2 mTileTms;

    public void Init(SpawnItemInfo info, Vector2 tileTms)
    {
        mInfo = info;
        mTileTms = tileTms;
        itemType = info.itemType;
    }

    public SpawnItemInfo GetItemInfo()
    {
        return mInfo;
    }
}
