/// <summary>
/// Button sets of BattleManager.actionButtons: 1 for the Avatar (no terrain attack), 2 for the beasts.
/// </summary>
public enum Action
{
	ATTACK = 1,
	ATTACK_MOVE = 2
}
