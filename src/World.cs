using System;
using System.Collections;
using System.Collections.Generic;
using DynamicMapGenerator;
using UnityEngine;

/// <summary>
/// The map module: builds the 3 x 3 tiles of a fixed zoom around the player's GPS position
/// (standard slippy-map tile numbering) and turns GPS readings into world x/z. No map data is
/// fetched and nothing is drawn; each tile is only a Tile with a ground collider.
/// </summary>
public class World : MonoBehaviour
{
    private static World _instance;

    private const int zoom = 16;

    /// <summary>
    /// Width of one tile in world units. World x grows to the east and z to the north.
    /// </summary>
    public float tileSize = 300f;

    public Action OnInited;

    public bool isInited { get; private set; }

    /// <summary>
    /// The lure object on the map, set by ObjectGenerator.GenerateLure.
    /// </summary>
    public GameObject decoy { get; set; }

    private AnimatedPlayer player;

    /// <summary>
    /// The slippy-map tile whose north-west corner is the world origin.
    /// </summary>
    private int mOriginX;
    private int mOriginY;

    private List<Tile> mTiles = new List<Tile>();
    private Tile mCenterTile;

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

    public static World GetInstance()
    {
        return _instance;
    }

    /// <summary>
    /// Builds the tiles once the first GPS reading is there and then raises OnInited, so callers
    /// see it at a later frame.
    /// </summary>
    public void Init(AnimatedPlayer player)
    {
        this.player = player;
        GPSReciever.GetInstance().TryEnableGPS();
        ReloadMap();
    }

    /// <summary>
    /// Builds the tiles anew around the current GPS position.
    /// </summary>
    public void ReloadMap()
    {
        isInited = false;
        StopAllCoroutines();
        StartCoroutine(Build());
    }

    public AnimatedPlayer GetPlayer()
    {
        return player;
    }

    public Tile GetCenterTile()
    {
        return mCenterTile;
    }

    public string GetCenterTileID()
    {
        return mCenterTile.ID;
    }

    /// <summary>
    /// The current GPS reading as world x (east) and z (north); walking is also counted here.
    /// </summary>
    public Vector2 CalculateNewPlayerPos()
    {
        GPSReciever gps = GPSReciever.GetInstance();
        PathCalculator.Update(gps.coords);

        return new Vector2((float)((LongitudeToTileX(gps.longitude) - mOriginX) * tileSize),
                           (float)(-(LatitudeToTileY(gps.latitude) - mOriginY) * tileSize));
    }

    /// <summary>
    /// Re-centres the tiles on the tile under the player.
    /// </summary>
    public void UpdateTiles()
    {
        Vector3 pos = player.GetTransform().position;
        BuildTiles(mOriginX + (int)Math.Floor(pos.x / tileSize), mOriginY + (int)Math.Floor(-pos.z / tileSize));
    }

    private IEnumerator Build()
    {
        GPSReciever gps = GPSReciever.GetInstance();
        yield return new WaitUntil(() => gps.coords != Vector2.zero);

        mOriginX = (int)LongitudeToTileX(gps.longitude);
        mOriginY = (int)LatitudeToTileY(gps.latitude);
        BuildTiles(mOriginX, mOriginY);
        PathCalculator.Run(gps.coords);

        isInited = true;
        if (OnInited != null)
            OnInited();
    }

    private void BuildTiles(int centerX, int centerY)
    {
        for (int i = 0; i < mTiles.Count; i++)
        {
            Destroy(mTiles[i].gameObject);
        }
        mTiles.Clear();

        int lastRow = (1 << zoom) - 1;
        for (int x = centerX - 1; x <= centerX + 1; x++)
        {
            for (int y = centerY - 1; y <= centerY + 1; y++)
            {
                GameObject tileObject = new GameObject(zoom + "/" + x + "/" + y);
                tileObject.transform.SetParent(transform);
                tileObject.transform.position = new Vector3((x - mOriginX + 0.5f) * tileSize, 0f, -(y - mOriginY + 0.5f) * tileSize);

                Tile tile = tileObject.AddComponent<Tile>();
                // TMS counts rows from the south, the slippy map from the north.
                tile.Init(tileObject.name, new TileInfo() { TileTms = new Vector2(x, lastRow - y) });

                // The ground lies just below y = 0, so a ray down from the player at y >= 0 meets it.
                GameObject ground = new GameObject("TileCollider");
                ground.tag = _define.mapTag;
                ground.transform.SetParent(tileObject.transform);
                ground.transform.localPosition = new Vector3(0f, -1f, 0f);
                ground.AddComponent<BoxCollider>().size = new Vector3(tileSize, 1f, tileSize);

                mTiles.Add(tile);
                if (x == centerX && y == centerY)
                    mCenterTile = tile;
            }
        }
    }

    private static double LongitudeToTileX(double longitude)
    {
        return (longitude + 180.0) / 360.0 * (1 << zoom);
    }

    private static double LatitudeToTileY(double latitude)
    {
        double lat = latitude * Math.PI / 180.0;
        return (1.0 - Math.Log(Math.Tan(lat) + 1.0 / Math.Cos(lat)) / Math.PI) / 2.0 * (1 << zoom);
    }
}
