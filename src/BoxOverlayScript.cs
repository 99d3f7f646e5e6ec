using UnityEngine;

/// <summary>
/// The colour overlay of a board tile. BattleManager sends "changeColour" with "Blank", "Blue"
/// (start zone, reach) or "Red" (attack); GameTerrainHandler calls it with string.Empty to clear.
/// colour keeps the overlay shown; "Blank" and empty both mean none.
/// </summary>
public class BoxOverlayScript : MonoBehaviour {

	public string colour = "Blank";

	public void changeColour(string newColour) {
		if (string.IsNullOrEmpty(newColour))
			newColour = "Blank";
		colour = newColour;
	}
}
