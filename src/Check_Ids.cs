/*
 * Translates numeric type and element ids into display strings. It holds no state, so one instance
 * can serve any number of lookups. Types 1 to 3 and elements 1 to 7 have names, and anything else
 * comes back as "NULL".
 */
using UnityEngine;

public class Check_ids
{
	public Check_ids(){}
	
	public string checkTypeId(int id){
		string result = "";
		switch(id){
		case 1:
			result = "Colossus";
			break;
		case 2:
			result = "Ranger";
			break;
		case 3:
			result = "Vanguard";
			break;
		default:
			result = "NULL";
			break;
		}
		
		return result;
	}
	
	public string checkElementId(int id){
		string result = "";
		switch (id) {
		case 1:
			result = "Fire";		
			break;
		case 2:
			result = "Grass";		
			break;
		case 3:
			result = "Water";		
			break;
		case 4:
			result = "Earth";		
			break;
		case 5:
			result = "Wind";		
			break;
		case 6:
			result = "Snow";		
			break;
		case 7:
			result = "Dark";		
			break;
		default:
			result = "NULL";
			break;
		}
		
		return result;
	}
	
	/// <summary>
	/// Builds a combined name from a type prefix and a lowercase element. For example, type 2 with
	/// element 3 gives "Ranger_water". An unknown element on types 1 to 3 gets the "disable"
	/// suffix, as in "Ranger_disable".
	/// </summary>
	public string checkNameButton(int type, int element){
		string result = "";
		switch (type) {
		case 1:
			result = "Colossus_";					
			switch (element) {
			case 1:
				result += "fire";				
				break;
			case 2:
				result += "grass";				
				break;
			case 3:
				result += "water";				
				break;
			case 4:
				result += "earth";				
				break;
			case 5:
				result += "wind";				
				break;
			case 6:
				result += "snow";				
				break;
			case 7:
				result += "dark";				
				break;
			default:
				result += "disable";
				break;
			}
			break;
		case 2:
			result = "Ranger_";
			switch (element) {
			case 1:
				result += "fire";				
				break;
			case 2:
				result += "grass";				
				break;
			case 3:
				result += "water";				
				break;
			case 4:
				result += "earth";				
				break;
			case 5:
				result += "wind";				
				break;
			case 6:
				result += "snow";				
				break;
			case 7:
				result += "dark";				
				break;
			default:
				result += "disable";
				break;
			}
			break;
		case 3:
			result = "Vanguard_";
			switch (element) {
			case 1:
				result += "fire";				
				break;
			case 2:
				result += "grass";				
				break;
			case 3:
				result += "water";				
				break;
			case 4:
				result += "earth";				
				break;
			case 5:
				result += "wind";				
				break;
			case 6:
				result += "snow";				
				break;
			case 7:
				result += "dark";				
				break;
			default:
				result += "disable";
				break;
			}
			break;
		// Type 4 ignores elements except 20, which yields "Avatar_disable"; any other element
		// yields plain "Avatar".
		case 4:
			result = "Avatar";					
			if(element == 20){
				result +="_disable";
			}
			break;
		default:
			result = "NULL";
			break;
		}
		
		return result;
	}
}
