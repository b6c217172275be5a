using UnityEngine;

namespace DynamicMapGenerator
{
    /// <summary>
    /// What a map tile stands for: its TMS coordinate at the world's zoom (rows counted from the
    /// south), which also keys the tile's items in StaticData.gameInfo.spawnedItemsList.
    /// </summary>
    public class TileInfo
    {
        public Vector2 TileTms;
    }
}
