/*
 * Subclasses store player data in info and return it from GetInfo.
 */
using UnityEngine;

public abstract class BasePlayer {

	protected PlayerInfo info;

	public abstract void Init(PlayerInfo info);

	public abstract PlayerInfo GetInfo();

}
