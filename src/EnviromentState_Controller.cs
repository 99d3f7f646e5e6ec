using UnityEngine;

/// <summary>
/// Sits on the Board next to BattleManager. sendRPC pushes the board's terrain to the other player
/// through the Board's PhotonView, one change_Terrain RPC per tile, so a player who rejoins gets
/// the tiles changed while away. BattleManager enables it online once the battle starts and
/// disables it offline; while disabled, or before the board exists, nothing is sent.
/// </summary>
public class EnviromentState_Controller : MonoBehaviour {

	public void sendRPC() {
		if (!enabled)
			return;
		BattleManager bm = GetComponent<BattleManager>();
		if (bm == null)
			return;
		PhotonView photonView = PhotonView.Get(this);
		for (int column = 0; column < bm.boxes_element.Length; column++) {
			if (bm.boxes_element[column] == null)
				continue;
			for (int row = 0; row < bm.boxes_element[column].Length; row++) {
				// A code of 0 means the tile was never filled in.
				if (bm.boxes_element[column][row] > 0)
					photonView.RPC("change_Terrain", PhotonTargets.Others, column, row, bm.boxes_element[column][row]);
			}
		}
	}
}
