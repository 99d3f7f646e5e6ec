using UnityEngine;

/// <summary>
/// Items. Contains a item
/// </summary>
public class Items {
    //Add new values
    public enum ItemTypes
    {
        /// <summary>
        /// The numbers are written out so stored values keep their meaning; add new types at the
        /// end.
        /// </summary>
        SMALLHEALTH = 0, // SMALL ITEM RAISES YOUR HEALTH 5
        SMALLATTACK = 1,
        SMALLDEFENCE = 2,
        SMALLSPEED = 3,
        SMALLBASE = 4,
        LARGEHEALTH = 5, // LARGE ITEM RAISES YOUR HEALTH 10
        LARGEATTACK = 6,
        LARGEDEFENCE = 7,
        LARGESPEED = 8,
        LARGEBASE = 9,
    }

    public ItemTypes itemType;
    public int _id;
    //Food descriptions:
    public readonly string ITEM_DESC_MAGICBEANS = "These cost 15 bucks!!";
    //Private
    private string _name = "Unkown";
    private string _description = "Blah Blah";
    private string _effect = "Short";
    private int _amount = 1;
    //Item constructor that takes the type to set we can just re-use this item building system once we update add new items.
    public Items(ItemTypes typeToSet, int amountToSet = 1)
    {
        switch (typeToSet)
        {
            case ItemTypes.SMALLATTACK:
                _name = "Small Attack";
                _description = "This Item raises\n the attack of a \n monster by 5 pts.";
                _effect = "+5 ATT";
                break;
            case ItemTypes.SMALLBASE:
                _name = "Small HP Base";
                _description = "This Item raises\n the HP Base of a \n monster by 5 pts.";
                _effect = "+5 \n HEALTH";
                break;
            case ItemTypes.SMALLDEFENCE:
                _name = "Small Defence";
                _description = "This Item raises\n the defence of a \n monster by 5 pts.";
                _effect = "+5 DEF";
                break;
            case ItemTypes.SMALLSPEED:
                _name = "Small Speed";
                _description = "This Item raises\n the speed of a \n monster by 5 pts.";
                _effect = "+5 SPD";
                break;
            case ItemTypes.SMALLHEALTH:
                _name = "Small Health";
                _description = "This Item raises\n the health of a \n monster by 5 pts.";
                _effect = "+5 HP";
                break;
            case ItemTypes.LARGEATTACK:
                _name = "Large Attack";
                _description = "This Item raises\n the attack of a \n monster by 10 pts.";
                _effect = "+10 ATT";
                break;
            case ItemTypes.LARGEBASE:
                _name = "Large HP Base";
                _description = "This Item raises\n the HP Base of a \n monster by 10 pts.";
                _effect = "+10 HEALTH";
                break;
            case ItemTypes.LARGEDEFENCE:
                _name = "Large Defence";
                _description = "This Item raises\n the defence of a \n monster by 10 pts.";
                _effect = "+10 DEF";
                break;
            case ItemTypes.LARGESPEED:
                _name = "Large Speed";
                _description = "This Item raises\n the speed of a \n monster by 10 pts.";
                _effect = "+10 SPD";
                break;
            case ItemTypes.LARGEHEALTH:
                _name = "Large Health";
                _description = "This Item raises\n the health of a \n monster by 10 pts.";
                _effect = "+10 hp";
                break;
        }
        itemType = typeToSet;
        _amount = amountToSet;
        // The id is random and never checked for being unique, so two items can share one.
        _id = Random.Range(1, int.MaxValue);        
    }

	/// <summary>
	/// Constructors that take a name leave itemType at its default SMALLHEALTH, so ApplyEffect on
	/// these items adds 5 to current health.
	/// </summary>
	public Items (string name, string description) {
		_name = name;
		_description = description;
	}

	public Items (string name, string description, int amount) {
		_name = name;
		_description = description;
		_amount = amount;
	}

	public Items () {
	}

	public void SetName(string name)
	{
		_name = name;
	}

	public void SetDescription(string description)
	{
		_description = description;
	}

	public void SetAmount(int amount)  
	{
		_amount = amount;  
	}

	/// <summary>
	/// Reduce the Item by one
	/// </summary>
	public bool UseItem ()
	{
		if(_amount > 0)
		{
			_amount--;
			return true;
		} else {
			return false;
		}
	}

    /// <summary>
    /// Reduce the Item by the given amount
    /// </summary>
    public bool UseItem(int amount)
    {
        // Use all or nothing: asking for more than is held changes nothing and returns false. A
        // negative amount adds to the stock.
        if (_amount - amount >= 0)
        {
            _amount -= amount;
            return true;
        }
        else
        {
            return false;
        }
    }

	/// <summary>
	/// Increases the item by the given amount
	/// </summary>
	public void AddAmount (int amount) 
	{
		_amount += amount;
	}

	/// <summary>
	/// Returns the amount of the item type
	/// </summary>
	public int GetAmount ()
	{
		return _amount;
	}

	/// <summary>
	/// Returns the name of the item
	/// </summary>
	public string GetName ()
	{
		return _name;
	}

    /// <summary>
    /// New function. Grabs the Description of the Item
    /// </summary>
    public string GetDescription()
    {
        return _description;
    }
    /// <summary>
    /// New function. Grabs the item type of the item
    /// </summary>
    public ItemTypes GetItemType()
    {
        return itemType;
    }
    /// <summary>
	/// Returns the effect of the item
	/// </summary>
	public string GetEffect ()
	{
		return _effect;
	}

	/// <summary>
	/// Applies the effect of the item on the given player piece
	/// </summary>
	public bool ApplyEffect (GamePlayer.MonsterOnBoard monster)
	{
		
		switch (itemType)
		{
            case ItemTypes.SMALLATTACK:
                monster.Info.attackEffect += 5;
				break;
            case ItemTypes.SMALLBASE:
                monster.Info.healthMaxEffect += 5;
                break;
            case ItemTypes.SMALLDEFENCE:
                monster.Info.defenseEffect += 5;
                break;          
            case ItemTypes.SMALLSPEED:
                monster.Info.speedEffect += 5;
                break;
            case ItemTypes.SMALLHEALTH:
                monster.Info.healthCurrentEffect += 5;
                break;
            case ItemTypes.LARGEATTACK:
                monster.Info.attackEffect += 10;
                break;
            case ItemTypes.LARGEBASE:
                monster.Info.healthMaxEffect += 10;
                break;
            case ItemTypes.LARGEDEFENCE:
                monster.Info.defenseEffect += 10;
                break;
            case ItemTypes.LARGESPEED:
                monster.Info.speedEffect += 10;
                break;
            case ItemTypes.LARGEHEALTH:
                monster.Info.healthCurrentEffect += 10;
                break;
        }
		// Returns true for every type and does not lower the amount; spend the item with UseItem
		// on its own.
		return true;
	}
}
