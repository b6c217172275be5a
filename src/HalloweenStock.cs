/*
 * Offer whose expiry is judged against ConnectionManager time. Starting it marks the cats with ids
 * 65 to 69 as available only when the player does not already own them.
 */
using UnityEngine;
using System.Linq;

public class HalloweenStock : BaseStock
{
    public HalloweenStock(int id, 
        long beginTime, 
        long endTime, 
        bool isAvailable)
    {
        this.ID = id;
        this.beginTime = beginTime;
        this.endTime = endTime;
        this.available = isAvailable;
    }

    public override bool CheckExpiration()
    {
        // The comparison is >=, so the offer counts as expired at the exact end moment.
        if(ConnectionManager.GetTime() >= this.endTime)
        {
            return true;
        }

        return false;
    }

    public override void BeginStock()
    {
        for(int i = 65; i < 70; i++)
        {
            // First throws if no entry has id i.
            CatInfo cat = StaticData.CatParams.Where(x => x.id == i).First();

            if(Player.Instance.GetInfo().playerCatsList.ContainsKey(cat.id))
                cat.available = false;
            else
                cat.available = true;

            // Stores the cat at index i - 1, so this relies on CatParams holding id i at position
            // i - 1.
            StaticData.CatParams[i - 1] = cat;
        }
    }

    public override void EndStock()
    {
        
    }
}
