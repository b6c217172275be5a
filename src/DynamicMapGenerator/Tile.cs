using UnityEngine;

namespace DynamicMapGenerator
{
    /// <summary>
    /// One map tile built by World. Its child collider, tagged _define.mapTag, is what the player
    /// stands on.
    /// </summary>
    public class Tile : MonoBehaviour
    {
        /// <summary>
        /// The slippy-map name "zoom/x/y", unique per tile.
        /// </summary>
        public string ID { get; private set; }

        private TileInfo mInfo;

        public void Init(string id, TileInfo info)
        {
            ID = id;
            mInfo = info;
        }

        public TileInfo GetInfo()
        {
            return mInfo;
        }
    }
}
