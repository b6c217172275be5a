/*
 * Measures great-circle distance between latitude/longitude pairs and tracks distance travelled
 * between position updates. Run sets a start point, Update adds each leg and moves the start point
 * forward, and Stop clears it. Each accumulated kilometre is reported as a PASS_DIST action to the
 * achievement and daily quest managers. All state is static and shared by every caller.
 */
using System;
using UnityEngine;

public class PathCalculator
{
    private static readonly double _eQuatorialEarthRadius = 6378.1370D;
    private static readonly double _d2r = (System.Math.PI / 180D);

    static Vector2 beginPos = Vector2.zero;
    static Vector2 endPos = Vector2.zero;

    static double distance = 0;

    public static int DistInMeter(double lat1, double long1, double lat2, double long2)
    {
        return (int)(DistInKilometer(lat1, long1, lat2, long2) * 1000.0);
    }

    public static double DistInKilometer(double lat1, double long1, double lat2, double long2)
    {
        double dlong = (long2 - long1) * _d2r;
        double dlat = (lat2 - lat1) * _d2r;
        // The half-differences in radians are squared and combined, with the longitude term scaled
        // by the cosines of both latitudes, and atan2 turns the result into a central angle.
        // Example: a 0.009 degree latitude change gives dlat ≈ 1.571e-4 rad and c ≈ 1.571e-4, so
        // about 1.002 km, which DistInMeter truncates to 1001.
        double a = System.Math.Pow(dlat / 2.0D, 2.0D) + System.Math.Cos(lat1 * _d2r) * System.Math.Cos(lat2 * _d2r)
              * System.Math.Pow(dlong / 2.0D, 2.0D);
        double c = 2.0D * System.Math.Atan2(System.Math.Sqrt(a), System.Math.Sqrt(1.0D - a));
        return _eQuatorialEarthRadius * c;
    }
    
    public static void Run(Vector2 pos)
    {
        beginPos = pos;
        distance = 0;
    }

    public static void Stop()
    {
        beginPos = Vector2.zero;
        distance = 0;
    }

    public static void Update(Vector2 currPos)
    {
        // Vector2.zero means no run is active, so updates before Run or after Stop are ignored.
        // The x component is passed as latitude and y as longitude.
        if (beginPos != Vector2.zero)
        {
            distance += DistInKilometer(beginPos.x, beginPos.y, currPos.x, currPos.y);

            // Reaching 1 km resets the total to zero, so any overshoot is dropped: legs of 0.6 and
            // 0.5 km fire once, and the extra 0.1 is not kept.
            if (distance >= 1)
            {
                AchievmentManager.GetInstance().ReceiveMsg(PlayerAction.PASS_DIST);
                DailyQuestManager.GetInstance().ReceiveMsg(PlayerAction.PASS_DIST);
                distance = 0;
            }

            beginPos.x = currPos.x;
            beginPos.y = currPos.y;
        }
    }

    public static double GetDist(Vector2 currPos)
    {
        // Unlike Update, this measures a single leg without accumulating or checking for an active
        // run, but it still moves the start point to currPos.
        double dist = DistInKilometer(beginPos.x, beginPos.y, currPos.x, currPos.y);

        beginPos.x = currPos.x;
        beginPos.y = currPos.y;

        return dist;
    }
}
