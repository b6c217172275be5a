using UnityEngine;

/// <summary>
/// A map item the player can take by a tap while it lies inside the player's detect area. Sits on
/// the object with the item's collider.
/// </summary>
public class Catchable : SpawnedItem
{
    /// <summary>
    /// The detect area is the player's collider, active only once the player is placed. Heights
    /// are not compared.
    /// </summary>
    public bool IsAvailable()
    {
        Collider area = FindObjectOfType<AnimatedPlayer>().GetComponentInChildren<Collider>();
        if (area == null)
            return false;

        Vector3 pos = transform.position;
        pos.y = area.bounds.center.y;
        return area.bounds.Contains(pos);
    }

    /// <summary>
    /// Takes the item off the map and out of its tile's list, so it does not come back.
    /// </summary>
    public void Catch()
    {
        if (StaticData.gameInfo.spawnedItemsList.ContainsKey(mTileTms))
            StaticData.gameInfo.spawnedItemsList[mTileTms].Remove(mInfo);
        Destroy(gameObject);
    }
}
