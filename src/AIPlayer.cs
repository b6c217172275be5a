using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class AIPlayer : BasePlayer {

	/// <summary>
	/// Reads Player.Instance, so the human player's team must already exist.
	/// </summary>
	public AIPlayer() {
		info = new PlayerInfo();
		info.name = StaticData.AINames[Random.Range(0, StaticData.AINames.Length)];
		// Range excludes the upper bound, so sex is 1 or 2.
		info.sex = (PlayerSex)Random.Range(1, 3);
		info.playerBalls = new Dictionary<BallType, string>();
		info.playerCatsList = new Dictionary<int, int>();
		CreateCatsForAI();
	}


	public override void Init(PlayerInfo info) {
	}

    public override PlayerInfo GetInfo() {
        return info;
    }

	private void CreateCatsForAI() {
		// Example: team strength 300 gives averageStrength = 100 and a band of 70..110.
		int teamStrength = Player.Instance.GetInfo().pvpTeam.Sum(x => x.strength);
		int averageStrength = teamStrength / 3;
		int _lowPowerBorder = averageStrength - Mathf.RoundToInt(averageStrength*0.3f);
		int _highPowerBoreder = averageStrength + Mathf.RoundToInt(averageStrength*0.1f);
		List<CatInfo> candidates = StaticData.CatParams.Where(x => x.strength >= _lowPowerBorder && x.strength <= _highPowerBoreder).ToList();
		// With fewer than three cats in the band, the three nearest to the average are taken instead.
		if (candidates.Count < 3)
			candidates = StaticData.CatParams.OrderBy(x => Mathf.Abs(x.strength - averageStrength)).Take(3).ToList();
		
		// Each pick is removed from candidates, so the three cats differ.
		for (int i = 0; i < 3; i++) {
			CatInfo cat = candidates[Random.Range(0, candidates.Count)];
			candidates.Remove(cat);
			info.pvpTeam.Add(cat);
		}
	}
}
