/// <summary>
/// Values of the type stat (index 6): 4 is the Avatar, as Check_ids.checkNameButton reads it.
/// </summary>
public enum PlayerType
{
	PERSON = 4
}
