/// <summary>
/// Indices into a unit's stats row (BattleManager.stats / enemystats, selectingCharacters.stats).
/// </summary>
public enum Stats
{
	HEALTH = 5,
	PLAYER_TYPE = 6,
	ELEMENT_TYPE = 7,
	LEVEL = 8
}
