/// <summary>
/// Element families as BattleManager.simplify_element gives them (terrain code 1-21 to 1-7).
/// WOOD is the family of squares[6] (terrain code 7), the tile that terrain_height lowers.
/// </summary>
public enum Element_tye
{
	WOOD = 3
}
