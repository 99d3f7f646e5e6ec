/*
 * Eases the camera each frame toward a stored target position and look-at point, and backs it
 * further off while any tracked tile lies outside the view. The public zoom methods set those
 * targets, either from the average of a group of board tiles or from fixed offsets around the
 * board centre. Update does nothing until ZoomToTileExtents sets followtarget. After that, the
 * other methods only retarget the camera. Whatever tile array a method stores in tileListCheck is
 * what Update tests for visibility.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameCamera : MonoBehaviour {
	private Vector3 _desiredPosition;
	private Vector3 _desiredLookAtPoint;
	private Quaternion _desiredRotation;
	/// <summary>
	/// Board centre in world units, used as the reference point for all the fixed views.
	/// </summary>
	Vector3 _centerGrid = new Vector3(45,0,45);

	bool followtarget;
	/// <summary>
	/// Extra distance behind the target. It starts at 1 and grows by 1 per second for each
	/// off-screen tile. Only ZoomToTileExtents resets it.
	/// </summary>
	float zoomout = 1;
	GameTerrainHandler.PlacementTile[] tileListCheck;

	void Start () {
	}

	void Update () {
		if(!followtarget) return;
		if(tileListCheck == null) return;
		float tileSpacing = 10f;

		foreach(GameTerrainHandler.PlacementTile cT in tileListCheck) {
			// Visibility is tested at height 15, with tiles 10 units apart as the board places them.
			Vector3 tilePoint = new Vector3(cT.xPosition * tileSpacing,15.0f,cT.yPosition * tileSpacing);
			Vector3 viewportPoint = Camera.main.WorldToViewportPoint(tilePoint);
			// Viewport x and y run from 0 to 1 across the screen. Two tiles outside make the
			// distance grow twice as fast.
			if(viewportPoint.x < 0 || viewportPoint.x > 1 || viewportPoint.y < 0 || viewportPoint.y > 1) {
				zoomout += 1 * Time.deltaTime;
			}
		}

		// Lerping by deltaTime covers a fraction of the remaining gap each frame, so the movement
		// slows as the camera nears the target.
		transform.position = Vector3.Lerp (transform.position, (_desiredPosition + (-transform.forward) * zoomout), Time.deltaTime);

		Vector3 direction= _desiredLookAtPoint - transform.position;
		Quaternion rot = Quaternion.LookRotation (direction);
		transform.rotation =  Quaternion.Slerp(transform.rotation,rot, Time.deltaTime);
	}

	public void ZoomToTileExtents(GameTerrainHandler.PlacementTile[] tileList)
	{
		tileListCheck = tileList;
		zoomout = 1;
		Vector3 averageP = new Vector3();
		foreach(GameTerrainHandler.PlacementTile simpleTile in tileListCheck) {
			averageP += new Vector3(simpleTile.xPosition*10, 0, simpleTile.yPosition*10);
		}
		// The array needs at least one tile, since the sum is divided by its length.
		averageP /= tileList.Length;
		// For an average of (15,0,15), camDir is (22.5,0,22.5), then its y is set to 25. The
		// camera targets (37.5,25,37.5), between the group and the centre, looking back at the
		// group.
		Vector3 camDir = (_centerGrid - averageP) * 0.75f;
		camDir.y = 25;
		
		_desiredPosition = averageP + camDir;
		_desiredLookAtPoint = averageP + new Vector3(0, 14, 0);
		followtarget = true;
	}

	public void ZoomToBoard()
	{
		GamePlayer[] playerList = GameFlowManager.Instance.ListPlayers();
		tileListCheck = new GameTerrainHandler.PlacementTile[playerList.Length];
		for(int i=0;i<playerList.Length;i++) {
			Vector2 chP = playerList[i].GetAvatarPosition();
			tileListCheck[i] = new GameTerrainHandler.PlacementTile() { xPosition = (int)chP.x, yPosition = (int)chP.y };
		}
		_desiredLookAtPoint = _centerGrid + new Vector3(0,20,0);
		// Team 0 views from the negative z side and every other team from the positive side: 105
		// units back and 60 up.
		if(GameFlowManager.Instance.CurrentGamePlayer.PlayerTeam == 0) {
			_desiredPosition = _desiredLookAtPoint + new Vector3(0,60,-105);
		} else {
			_desiredPosition = _desiredLookAtPoint + new Vector3(0,60,105);
		}
	}

	public void ZoomToBoardSide()
	{
		_desiredLookAtPoint = _centerGrid + new Vector3(0,20,0);
		_desiredPosition = _desiredLookAtPoint + new Vector3(105,40,0);

	}

	public void ZoomToBattleView()
	{
		// Storing both tiles makes Update keep the selected monster and its target on screen
		// together.
		tileListCheck = new GameTerrainHandler.PlacementTile[2];
		Vector2 cP = GameFlowManager.Instance.CurrentGamePlayer.GetSelectedMonsterPosition();
		Vector2 oP = GameFlowManager.Instance.CurrentGamePlayer.GetSelectedMonsterToInteractPosition();
		tileListCheck[0] = new GameTerrainHandler.PlacementTile() { xPosition = (int)cP.x, yPosition = (int)cP.y };
		tileListCheck[1] = new GameTerrainHandler.PlacementTile() { xPosition = (int)oP.x, yPosition = (int)oP.y };

		Vector3 averageP = new Vector3();
		foreach(GameTerrainHandler.PlacementTile simpleTile in tileListCheck) {
			Debug.Log(simpleTile.xPosition + " " + simpleTile.yPosition);
			averageP += new Vector3(simpleTile.xPosition*10, 0, simpleTile.yPosition*10);
		}
		Debug.Log("Average point : " + averageP);
		averageP /= tileListCheck.Length;
		Debug.Log(averageP);
		Vector3 camDir = (_centerGrid - averageP) * 0.75f;
		camDir.y = 25;

		_desiredPosition = averageP + camDir;
		_desiredLookAtPoint = averageP + new Vector3(0, 5, 0);
	}

	public void ZoomToCurrentPlayer()
	{
		List<GameTerrainHandler.PlacementTile> tileList = new List<GameTerrainHandler.PlacementTile>();
		Vector2 cP = GameFlowManager.Instance.CurrentGamePlayer.GetAvatarPosition();
		tileList.Add(new GameTerrainHandler.PlacementTile() { xPosition = (int)cP.x, yPosition = (int)cP.y });
		foreach(GamePlayer.MonsterOnBoard mob in GameFlowManager.Instance.CurrentGamePlayer.MonstersCurrentlyOnBoard) {
			tileList.Add(new GameTerrainHandler.PlacementTile() { xPosition = mob.columPosition, yPosition = mob.rowPosition });
		}
	}
}
