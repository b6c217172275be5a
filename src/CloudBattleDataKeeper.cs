using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Parse;

/// <summary>
/// Keeps the players' PvP data in the Parse cloud: the player's own row (name, sex, team, strength),
/// found again by PlayerInfo.tokenId, and the queries for names and opponents.
/// </summary>
public static class CloudBattleDataKeeper
{
    public const string PlayersClass = "PlayerInfo";

    private static ParseObject playerRow;

    public static void Init()
    {
        var tokenId = Player.Instance.GetInfo().tokenId;
        playerRow = tokenId == string.Empty ? new ParseObject(PlayersClass) : ParseObject.CreateWithoutData(PlayersClass, tokenId);
    }

    /// <summary>
    /// Publishes the player's team; the first save gives the row its id, kept in tokenId.
    /// </summary>
    public static void UpdatePlayerInfo()
    {
        var info = Player.Instance.GetInfo();
        playerRow["name"] = info.name;
        playerRow["sex"] = (int)info.sex;
        playerRow["team"] = info.pvpTeam.Select(x => x.id).ToList();
        playerRow["strength"] = info.pvpTeam.Sum(x => x.strength);
        playerRow.SaveAsync().ContinueWith(t => info.tokenId = playerRow.ObjectId, TaskContinuationOptions.ExecuteSynchronously);
    }

    /// <summary>
    /// The callback gets the count of players already named so.
    /// </summary>
    public static void CheckAvailableName(string name, Action<Task<int>> callback)
    {
        callback(ParseObject.GetQuery(PlayersClass).WhereEqualTo("name", name).CountAsync());
    }

    /// <summary>
    /// The callback gets the players whose team strength is within min..max.
    /// </summary>
    public static void GetEnemyInfo(int min, int max, Action<Task<IEnumerable<ParseObject>>> callback)
    {
        callback(ParseObject.GetQuery(PlayersClass).WhereGreaterThanOrEqualTo("strength", min).WhereLessThanOrEqualTo("strength", max).FindAsync());
    }

    /// <summary>
    /// Picks one of the found players other than this one, or null when there is none.
    /// </summary>
    public static PlayerInfo ChooseEnemyForPlayer(IEnumerable<ParseObject> players)
    {
        var others = players.Where(x => x.ObjectId != Player.Instance.GetInfo().tokenId).ToList();
        if (others.Count == 0)
        {
            return null;
        }
        var row = others[UnityEngine.Random.Range(0, others.Count)];
        var enemy = new PlayerInfo();
        enemy.name = row.Get<string>("name");
        enemy.sex = (PlayerSex)row.Get<int>("sex");
        foreach (var id in row.Get<List<int>>("team"))
        {
            enemy.pvpTeam.Add(StaticData.CatParams.Where(x => x.id == id).First());
        }
        return enemy;
    }
}
