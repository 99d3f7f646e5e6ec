using UnityEngine;
using System.Collections.Generic;
using System.Xml;
/// <summary>
/// Game terrain handler: is intended to handle the maps for each level or battle.
/// </summary>
public class GameTerrainHandler : MonoBehaviour {

	#region INTERNAL CLASSES AND ENUM

	/// Element. Use for each game block to determine the element of the tile
	public enum Elements {
		NONE,
		FIRE,
		GRASS,
		WATER,
		EARTH,
		WIND,
		SNOW,
		DARK
	}

	/// BlockType. Maybe need for the elemental affects the blocks provide/have
	public enum BlockType {
		NONE,
		BONFIRES,
		FLAMETHROWER,
		SCORCHEDEARTH,
		OVERGROWTH,
		SWAMPPATH,
		GRASSFIELD,
		PUDDLE,
		RIVERPATH,
		LAKE,
		STALAGMITE,
		RAISEEARTH,
		EARTHQUAKE,
		WHIRLWIND,
		GUST,
		HURRICANE,
		ICICLE,
		ICEBEAM,
		BLIZZARD,
		VORTEX,
		LEECHPLANTS,
		FOGOFWAR
	}

	public enum MapLocation {
		RESOURCES,
		ONLINE,
		FOLDER,
	}

	[System.Serializable]
	/// Tile info. Contains the basic info for each block
	public struct TileInfo {
		/// The gameobject.
		public GameObject gameobject;
		/// The x position.
		public int xPosition;
		/// The y position.
		public int yPosition;
		/// The default height of the tile
		public float defaultHeight;
		/// The health of said tile in level editor changes health to damage.
		public float health;
		/// The damage the tile has sustained.
		public float damage;
		/// Type of the damage block return it to none when damage is 0.
		public BlockType damageBlockType;
		/// Element type for effects purpose.
		public Elements element;
		/// Block type for effect purposes.
		public BlockType type;
	}

	[System.Serializable]
	/// Block animation. For something to move the height to where it desires.
	public struct BlockAnimation {
		/// The game object.
		public TileInfo animateObject;
		// Position to animate X
		public int xPosition;
		// Position to animate Y
		public int yPosition;
		/// What the block will be starting with. Calculated currently.
		public float startingHeight;
		/// How high the block should go if ignoring settings.
		public float desiredHeight;
		/// Time it takes for the block to go from current height to its new one.
		public float time;

	}

	[System.Serializable]
	/// Placement tile is the initial position to place an object on the board based on a team member.
	public struct PlacementTile {
		/// The team ID. Use to determine which player is supposed to start it.
		public int teamID;
		/// The x position.
		public int xPosition;
		/// The y position.
		public int yPosition;
	}
	#endregion

	#region XML VARIABLES //Variables for XML purposes. Do not Change
	const string XMLROOT = "map";
	const string XMLMAPLAYOUT = "mapLayout";
	const string XMLMAPLAYOUTLENGTH = "length";
	const string XMLMAPLAYOUTWIDTH = "width";
	const string XMLMAPROW = "mapRow";
	const string XMLMAPHEIGHT = "mapHeight";
	const string XMLSETHEIGHT = "setHeight";
	const string XMLMAPINFO = "mapInfo";
	const string XMLMAPINFO_ATT_NAME = "name"; //Attribute of XMLMAPINFO
	const string XMLMAPINFO_ATT_OWNER = "owner"; //Attribute of XMLMAPINFO
	const string XMLMAPDESC = "mapDesc";
	const string XMLMAPKINGPLACEMENT = "kingPlacement";
	const string XMLMAPTEAM = "team";
	const string XMLMAPTEAMBLOCK = "block";

    #endregion
    private static GameTerrainHandler _instance;
   

    public static GameTerrainHandler Instance {
		get {
			return _instance;
		}
	}

	/* Private Variables */
	private XmlDocument _loadedMap; //Keeps track of the xml files if not resources in future.
	private MapLocation _mapLocation;
	private TileInfo[,] _tileGrid; //This is the current map that has been loaded
	private string[] _mapList; //All possible maps
	private List<PlacementTile> _initialPlacementTiles = new List<PlacementTile>(); //Places to place initial king starting piece currently used for battling
	private List<BlockAnimation> _animationList = new List<BlockAnimation>();
	public bool DEBUGPLAYTERRAINANIMATION = true;
	private bool _pauseAnimations = false;
	//Properties
	private string _mapName;
	private string _mapDescription;
	private string _mapOwner;
	private int _mapWidth; //Backup incase grid isn't the current level
	private int _mapHeight; //Backup incase grid isn't the current level
	private GameObject _terrainHolder;

	public int GetMapWidth {
		get {
			return _mapWidth;
		}
	}

	public int GetMapHeight {
		get {
			return _mapHeight;
		}
	}


	#region UNITY FUNCTIONS

	// Use this for initialization
	void Awake () {
		// Only the first handler found keeps running; a second copy destroys itself at once and
		// returns before touching _instance, so Instance keeps pointing at the one that got there
		// first.
		if (FindObjectsOfType(typeof(GameTerrainHandler)).Length > 1){
			print("Another GameTerrainHandler has been placed so remove this and any preceeding instances. Destroying gameobject!");
			DestroyImmediate(gameObject);
			return;		
		}
		
		_instance = this;
		// The map list is built here, before SetupLevel runs, because SetupLevel reads
		// _mapList[0]; with no TextAssets under Resources/Maps that index throws.
		_mapList = ListMaps ();
	}
	
	// Update is called once per frame
	void Update () {
		// While paused the animation list is left untouched, so blocks freeze mid-rise and carry
		// on from the same height once unpaused.
		if (!_pauseAnimations) {
			HandleBlockMovementAnimation ();
		}
	}

	#endregion 

	#region ONCE INFO IS READ FROM ARRAY THIS SHOULD BE SET UP.

	/// <summary>
	/// Sets the level up.
	/// </summary>
	public void SetupLevel()
	{
		_terrainHolder = new GameObject ("TerrainHolder");
		// Always loads the first map the Resources scan returned, so the order of that scan
		// decides which map is played.
		ReadMapFile (_mapList [0]);
		// Must run after the map is read, because the default placements are worked out from the
		// grid size.
		CheckInitialStartingPositions ();

		// With the flag off, tiles stay at their default heights from GenerateTileInfo and no rise
		// is queued.
		if(DEBUGPLAYTERRAINANIMATION) {
			AddInitialStartupAnimation();
		}
	}

	#endregion
	#region PUBLIC FUNCTIONS WE NEED

	/// <summary>
	/// Gets all the maps in the current location defined.
	/// </summary>
	/// <returns>The maps.</returns>
	public string[] ListMaps() {
		List<string> mapNames = new List<string>();
		var mapAssets = Resources.LoadAll ("Maps");

		for (int i = 0; i < mapAssets.Length; i++) {
			// Every asset under Maps is cast to TextAsset; a non-text asset there gives null and
			// the name lookup throws.
			mapNames.Add((mapAssets[i] as TextAsset).name);
		}
		return mapNames.ToArray ();
	}



	#endregion

	#region READ TEXT IF ANY PRIVATE FUNCTIONS USED HERE <Reading XML>

	/// <summary>
	/// Reads the map file with the given the name.
	/// </summary>
	/// <param name="pMapName">P map name.</param>
	private void ReadMapFile(string pMapName)
	{
		TextAsset text = null;
		// _mapLocation is never assigned in this class, so it stays at its default RESOURCES and
		// only the first case loads anything.
		switch (_mapLocation) {
		case MapLocation.RESOURCES:
			text = Resources.Load ("Maps/" + pMapName, typeof(TextAsset)) as TextAsset;
			break;
		case MapLocation.ONLINE:
			print ("Online not implemented yet");
			break;
		case MapLocation.FOLDER:
			print ("Folder not implemented yet");
			break;
		}

		if (text == null) {
			print ("GameTerrainHandler: pMapName no map found to load");
			return;
		}

		XmlDocument xmlDocument = new XmlDocument();
		
		xmlDocument.LoadXml (text.text);
		XmlNode documentNode = xmlDocument.DocumentElement;
		if (!documentNode.Name.Equals(XMLROOT)) {
			print ("Map failed to load! First node was not map. " + documentNode.Name);
			return;
		}
		
		// Children are handled in document order, and mapHeight writes into _tileGrid, so
		// mapLayout has to come before mapHeight in the file.
		foreach (XmlNode child in documentNode.ChildNodes) {
			if(child.Name.Equals(XMLMAPINFO)) {
				ReadXML_MapInfo(child);
			} else if (child.Name.Equals(XMLMAPLAYOUT)) {
				ReadXML_MapLayout(child);
			}
			else if(child.Name.Equals(XMLMAPHEIGHT)) {
				ReadXML_MapHeight(child);
			}
			else if(child.Name.Equals(XMLMAPKINGPLACEMENT)) {
				ReadXML_KingPlacement(child);
			}
		}
		//At the end of this - if everything has gone correctly. We should have a loaded map.
	}

	/// <summary>
	/// Reads the XML map info.
	/// </summary>
	/// <param name="node">Node.</param>
	private void ReadXML_MapInfo(XmlNode node)
	{
		// Both the name and owner attributes are required; a missing one gives a null attribute
		// and throws on .Value.
		_mapName = node.Attributes [XMLMAPINFO_ATT_NAME].Value;
		_mapOwner = node.Attributes [XMLMAPINFO_ATT_OWNER].Value;
		
		foreach (XmlNode changeNode in node.ChildNodes) {
			//Is it a children node we care about
			if (changeNode.Name.Equals (XMLMAPDESC)) {
				_mapDescription = changeNode.InnerText;
			}
		}
	}

	/// <summary>
	/// Reads the XML map layout.
	/// </summary>
	/// <param name="node">Node.</param>
	private void ReadXML_MapLayout(XmlNode node)
	{
		_mapWidth = 0;
		_mapHeight = 0;
		
		if(node.Attributes[XMLMAPLAYOUTWIDTH] != null) {
			_mapWidth = int.Parse(node.Attributes[XMLMAPLAYOUTWIDTH].Value);	
		}
		if(node.Attributes[XMLMAPLAYOUTLENGTH] != null) {
			_mapHeight = int.Parse(node.Attributes[XMLMAPLAYOUTLENGTH].Value);
		}
		// A missing or zero size leaves _tileGrid unset (or holding the previous map), and later
		// grid calls fail on it.
		if(_mapHeight <= 0 || _mapWidth <= 0) {
			print ("Grid sizes width or length was less or equal to 0. Check XML node maplayout for the attributes");
			return;
		}
		
		// The grid is indexed [row, column], that is [y, x]; length sets the row count and width
		// sets the column count.
		_tileGrid = new TileInfo[_mapHeight, _mapWidth];
		int rowsRead = 0;
		foreach (XmlNode changeNode in node.ChildNodes) {
			//Is it a row we care about
			if (rowsRead >= _mapHeight) {
				print ("WARNING: Map XML error. There are more rows than defined in mapLayout");
				break;
			}
			
			if(changeNode.Name != XMLMAPROW)
				continue;
			
			// Each row is a comma list of BlockType numbers, for example "6,6,0" gives two
			// GRASSFIELD tiles and one NONE. Rows shorter than width leave default tiles that have
			// no gameobject.
			string[] row = changeNode.InnerText.Split(',');
			//Lets read through this array and create a block from the value
			for (int c = 0; c < row.Length; c++) {
				if(c >= _mapWidth) {
					print ("WARNING: Map XML error. The width in mapRow "+rowsRead+" is bigger than defined by the mapLayout value which is " + _mapWidth);
					continue;
				}
				
				// Extra values past the width are skipped with a warning but still scanned, so one
				// long row logs once for each extra value.
				_tileGrid[rowsRead, c] = GenerateTileInfo (int.Parse (row [c]), rowsRead, c);
			}
			rowsRead++;
		}
	}

	/// <summary>
	/// Reads the XML map height.
	/// </summary>
	/// <param name="node">Node.</param>
	private void ReadXML_MapHeight(XmlNode node)
	{
		foreach (XmlNode changeNode in node.ChildNodes) {
			//Is it a row we care about
			if(changeNode.Name != XMLSETHEIGHT)
				continue;

			// Coordinates in the file start at 1; x=1, y=1 sets _tileGrid[0, 0]. A value of 0 or
			// past the grid throws.
			int x = int.Parse (changeNode.Attributes ["x"].Value);
			int y = int.Parse (changeNode.Attributes ["y"].Value);
			float set = float.Parse (changeNode.Attributes ["set"].Value);
			_tileGrid [y - 1, x - 1].defaultHeight = set;

		}
	}

	/// <summary>
	/// Reads the initial placement location per team based on x and y coordinates.
	/// </summary>
	/// <param name="node">Node.</param>
	private void ReadXML_KingPlacement(XmlNode node)
	{
		int teamCount = 0;
		//Find each Team. It will give us a team ID based on the counter
		foreach (XmlNode teamNode in node.ChildNodes) {
			if(!teamNode.Name.Equals(XMLMAPTEAM))
				continue;
			
			//Get the teams blocks and put them into the initial placement list
			foreach(XmlNode block in teamNode.ChildNodes) {
				if(!block.Name.Equals(XMLMAPTEAMBLOCK))
					continue;
				
				PlacementTile newTile = new PlacementTile();
				newTile.teamID = teamCount;
				// Placement coordinates in the file also start at 1 and are stored from 0. Teams
				// are numbered by the order of their team nodes, starting at 0.
				newTile.xPosition = int.Parse (block.Attributes["x"].Value) - 1;
				newTile.yPosition = int.Parse (block.Attributes["y"].Value) - 1;
				_initialPlacementTiles.Add(newTile);
			}
			teamCount++;
		}
	}


	#endregion

	#region TERRAIN CREATION METHODS <Creating area to play con't required for string values> <*****MODEL SWAPING REQUIRED*****>

	/// <summary>
	/// Generates the tile info so we can track other various info about the blocks (Such as lines of row col, adjust names for future backups in case it lands in hierarchy, etc
	/// </summary>
	/// <returns>The tile info.</returns>
	/// <param name="typevalue">Typevalue.</param>
	/// <param name="row">Row.</param>
	/// <param name="col">Col.</param>
	private TileInfo GenerateTileInfo(int typevalue, int row, int col)
	{
		TileInfo newTile = new TileInfo ();
		newTile.xPosition = col;
		newTile.yPosition = row;
		newTile.type = (BlockType)typevalue;
		// The height comes from the block type, so a mapHeight entry later replaces it in the
		// data. The object, though, has already been placed at this height.
		newTile.defaultHeight = AdjustHeightSettingByType ((BlockType)typevalue);

		newTile.health = 3f;
		newTile.damage = 0f;

		//Create a new game object here
		GameObject newBlock = Instantiate(Resources.Load (ChooseTilePrefab((BlockType)typevalue))) as GameObject;
		newBlock.transform.parent = _terrainHolder.transform;
		newBlock.name = "Tile_R"+row+"_C"+col;
		
		// Each tile is 10 world units wide, so column 3, row 2 sits at x=30, z=20.
		newBlock.transform.position = new Vector3 (col * 10, newTile.defaultHeight, row * 10);
		newTile.gameobject = newBlock;

		return newTile;
	}

	/// <summary>
	/// Chooses the tile prefab.
	/// </summary>
	/// <returns>The tile prefab.</returns>
	/// <param name="typevalue">Typevalue.</param>
	private string ChooseTilePrefab(BlockType typevalue)
	{
		switch (typevalue)
		{
			//BATTLE TYPES UNLOCKABLE
			case BlockType.SCORCHEDEARTH:
				return "Environment/Terrain/Fire/Terrain_Fire_Base";
			case BlockType.FLAMETHROWER: 
				return "Environment/Terrain/Fire/Terrain_Fire_Base_Rocks";
			case BlockType.BONFIRES:
				return "Environment/Terrain/Fire/Terrain_Fire_Bonfire";
			case BlockType.SWAMPPATH:
				return "Environment/Terrain/Grass/Terrain_Grass_Swamp";
			case BlockType.GRASSFIELD:
				return "Environment/Terrain/Grass/Terrain_Grass_Plains";
			case BlockType.OVERGROWTH:
				return "Environment/Terrain/Grass/Terrain_Grass_Overgrowth";
			case BlockType.PUDDLE:
				return "Environment/Terrain/Water/Terrain_Water_Base";
			case BlockType.LAKE:
				return "Environment/Terrain/Water/Terrain_Water_Base";
			case BlockType.RIVERPATH:
				return "Environment/Terrain/Water/Terrain_Water_Base";
			case BlockType.STALAGMITE:
				return "Environment/Terrain/Earth/Terrain_Earth_Stalagmite";
			case BlockType.RAISEEARTH:
				return "Environment/Terrain/Earth/Terrain_Earth_Rocks";
			case BlockType.EARTHQUAKE:
				return "Environment/Terrain/Earth/Terrain_Earth_Base";
			case BlockType.WHIRLWIND:
				return "Environment/Terrain/Wind/Terrain_Wind_Whirlwind";
			case BlockType.GUST:
				return "Environment/Terrain/Wind/Terrain_Wind_Base";
			case BlockType.HURRICANE: 
				return "Environment/Terrain/Wind/Terrain_Wind_Base";
			case BlockType.ICICLE: 
				return "Environment/Terrain/Snow/Terrain_Snow_Icicle";
			case BlockType.ICEBEAM: 
				return "Environment/Terrain/Snow/Terrain_Snow_Base";
			case BlockType.BLIZZARD: 
				return "Environment/Terrain/Snow/Terrain_Snow_Base";
			case BlockType.VORTEX: 
				return "Environment/Terrain/Dark/Terrain_Dark_Vortex";
			case BlockType.LEECHPLANTS: 
				return "Environment/Terrain/Dark/Terrain_Dark_Leech";
			case BlockType.FOGOFWAR: 
				return "Environment/Terrain/Dark/Terrain_Dark_Base";
		}
		// NONE and any unlisted value both use the grass plains prefab.
		return "Environment/Terrain/Grass/Terrain_Grass_Plains";
	}

	/// <summary>
	/// Some blocks require the height of land to raise or go down a percentage. Usually we want it to be lower/higher than the default height.
	/// </summary>
	/// <returns>The height setting by type.</returns>
	/// <param name="blockType">Block type.</param>
	private float AdjustHeightSettingByType(BlockType blockType)
	{
		if (blockType == BlockType.RAISEEARTH) {
			return 2f;
		} else if(blockType == BlockType.RIVERPATH || blockType == BlockType.PUDDLE || blockType == BlockType.LAKE) {
			return -2f;
		}
		return 0f;
	}
	/// <summary>
	/// Adjusts the height immediatley/directly. There is no animation for this
	/// </summary>
	/// <param name="pTransform">P transform.</param>
	/// <param name="height">Height.</param>
	private void AdjustHeightDirectly(Transform pTransform, float height)
	{
		Vector3 position = pTransform.position;
		position.y = height;
		pTransform.position = position;
	}

	#endregion

	#region TERRAIN ANIMATION METHODS <Ideally these functions are to manipulate the location of the blocks on the terrain

	/// <summary>
	/// Handles the block movement animation.
	/// </summary>
	private void HandleBlockMovementAnimation()
	{
		//Manipulating the list as we go is a no go. Generate a delete list after this update.
		List<BlockAnimation> deleteList = new List<BlockAnimation> ();
		foreach (BlockAnimation anim in _animationList) {
			Vector3 currentPos = anim.animateObject.gameobject.transform.position;
			Vector3 desiredLocation = currentPos;
			desiredLocation.y = anim.desiredHeight;
			// A block snaps to its target once it is within 0.1 units, so the lerp, which only
			// ever gets closer, still finishes and the block is dropped from the list.
			if(Mathf.Abs(desiredLocation.y - currentPos.y) <= 0.1f) {
				anim.animateObject.gameobject.transform.position = desiredLocation;
				deleteList.Add(anim);
			} else {
				// This lerps from the current position each frame, so motion eases out. Higher
				// time values move faster, and the rise rate depends on frame time.
				anim.animateObject.gameobject.transform.position = Vector3.Lerp(currentPos, desiredLocation, anim.time * Time.deltaTime);
			}
		}
		// Removal happens after the loop, because changing _animationList inside its own foreach
		// throws.
		foreach (BlockAnimation anim in deleteList) {
			_animationList.Remove(anim);
		}
	}

	/// <summary>
	/// Adds the animation. This will be handled in the update as we can to animate each game object that wants to change stuff
	/// </summary>
	/// <param name="tile">Tile.</param>
	/// <param name="desiredHeight">Desired height.</param>
	/// <param name="time">Time.</param>
	private void AddAnimation(TileInfo tile, float desiredHeight, float time)
	{
		BlockAnimation anim = new BlockAnimation ();
		anim.animateObject = tile;
		anim.desiredHeight = desiredHeight;
		anim.time = time;
		_animationList.Add (anim);
	}

	/// <summary>
	/// Adds the animation with a custom starting Height. If you want a block to start at a certain location (I'm assuming this is where you want it to start from)
	/// </summary>
	/// <param name="tile">Tile.</param>
	/// <param name="startingHeight">Starting height.</param>
	/// <param name="desiredHeight">Desired height.</param>
	/// <param name="time">Time.</param>
	private void AddAnimation(TileInfo tile, float startingHeight, float desiredHeight, float time)
	{
		BlockAnimation anim = new BlockAnimation ();
		anim.animateObject = tile;
		//Set Starting Height
		anim.startingHeight = startingHeight;		
		// This is a relative move, so a tile at height 2 that starts at -40 begins at -38, not at
		// -40.
		anim.animateObject.gameobject.transform.Translate (new Vector3(0, startingHeight, 0));
		anim.desiredHeight = desiredHeight;
		anim.time = time;
		_animationList.Add (anim);
	}


	/// <summary>
	/// Adds the initial animation at the start upon first generation.
	/// </summary>
	private void AddInitialStartupAnimation()
	{
		TileInfo currentBlock;
		for (int i = 0; i < _tileGrid.GetLength(0); i++) {
			for(int x = 0; x < _tileGrid.GetLength(1); x++) {
				currentBlock = _tileGrid[i, x];
				// A cell that a short row left without a tile has nothing to raise.
				if (currentBlock.gameobject == null)
					continue;
				// Every tile starts 40 units below where it is and rises to its default height at
				// a random speed between 1 and 3.
				AddAnimation(currentBlock, -40, currentBlock.defaultHeight, Random.Range(1.0f, 3.0f));
			}
		}
		_pauseAnimations = false;
	}

	/// <summary>
	/// Are the animations playing.
	/// </summary>
	/// <returns><c>true</c>, if animations are playing, <c>false</c> otherwise.</returns>
	public bool AreAnimationsPlaying() {
		// Returns true until every queued block has reached its height, including while paused.
		if(_animationList.Count == 0)
			return false;
		
		return true;
	}

	/// <summary>
	/// Changes the block color.
	/// </summary>
	/// <param name="row">Row.</param>
	/// <param name="colum">Colum.</param>
	/// <param name="colorvalue">Colorvalue.</param>
	public void ChangeBlockColor(int row, int colum, string colorvalue) {
		
		GameObject gObj = _tileGrid[row,colum].gameobject;
		// The null check catches grid cells that never got a gameobject, such as short rows. A
		// tile without a BoxOverlayScript still throws on the next line.
		if(gObj == null) {
			Debug.Log ("ChangBlockColor: gObj is null, unable to update the color overlay script.");
			return;
		}
		
		gObj.GetComponent<BoxOverlayScript>().changeColour(colorvalue);
	}

	/// <summary>
	/// Turns off the current colours of all blocks.
	/// </summary>
	public void ResetAllColors() {
		for (int i=0; i<_tileGrid.GetLength(0); i++)
		{
			for (int j=0; j<_tileGrid.GetLength(1); j++)
			{
				// An empty string is passed to clear each tile's colour.
				ChangeBlockColor (i, j, string.Empty);
			}
		}	
	}



	#endregion

	#region INITIAL PIECE PLACEMENT

	/// <summary>
	/// Checks the initial starting positions. This will work until maps have a placement in them.
	/// </summary>
	private void CheckInitialStartingPositions()
	{
		//DONT ADD INITIAL IF ALREADY HAS OVERRIDEN
		if (_initialPlacementTiles.Count > 0)
			return;

		int yMax = _tileGrid.GetLength (0);
		int xMax = _tileGrid.GetLength (1);
		
		// Team 0 is the default teamID. It gets rows 0 to 2 and team 1 gets the last two rows;
		// each row covers columns xMax/2-2 to xMax/2+1. With a width of 10 that is columns 3 to 6.
		// Grids narrower than 4 give negative columns.
		_initialPlacementTiles.Add (new PlacementTile{xPosition = xMax/2, yPosition = 1});
		_initialPlacementTiles.Add (new PlacementTile{xPosition = (xMax/2)+1, yPosition = 1});
		_initialPlacementTiles.Add (new PlacementTile{xPosition = (xMax/2)-1, yPosition = 1});
		_initialPlacementTiles.Add (new PlacementTile{xPosition = (xMax/2)-2, yPosition = 1});

		_initialPlacementTiles.Add (new PlacementTile{xPosition = (xMax/2)});
		_initialPlacementTiles.Add (new PlacementTile{xPosition = (xMax/2)+1});
		_initialPlacementTiles.Add (new PlacementTile{xPosition = (xMax/2)-1});
		_initialPlacementTiles.Add (new PlacementTile{xPosition = (xMax/2)-2});

		_initialPlacementTiles.Add (new PlacementTile{xPosition = (xMax/2), yPosition = 2});
		_initialPlacementTiles.Add (new PlacementTile{xPosition = (xMax/2)+1, yPosition = 2});
		_initialPlacementTiles.Add (new PlacementTile{xPosition = (xMax/2)-1, yPosition = 2});
		_initialPlacementTiles.Add (new PlacementTile{xPosition = (xMax/2)-2, yPosition = 2});
		
		//Team 2
		_initialPlacementTiles.Add (new PlacementTile{teamID = 1, xPosition = (xMax/2), yPosition = yMax-2});
		_initialPlacementTiles.Add (new PlacementTile{teamID = 1, xPosition = (xMax/2)+1, yPosition = yMax-2});
		_initialPlacementTiles.Add (new PlacementTile{teamID = 1, xPosition = (xMax/2)-1, yPosition = yMax-2});
		_initialPlacementTiles.Add (new PlacementTile{teamID = 1, xPosition = (xMax/2)-2, yPosition = yMax-2});
		_initialPlacementTiles.Add (new PlacementTile{teamID = 1, xPosition = (xMax/2), yPosition = yMax-1});
		_initialPlacementTiles.Add (new PlacementTile{teamID = 1, xPosition = (xMax/2)+1, yPosition = yMax-1});
		_initialPlacementTiles.Add (new PlacementTile{teamID = 1, xPosition = (xMax/2)-1, yPosition = yMax-1});
		_initialPlacementTiles.Add (new PlacementTile{teamID = 1, xPosition = (xMax/2)-2, yPosition = yMax-1});
	}

	/// <summary>
	/// Gets the initial king placement <If possible.> Possibly for maps in the future? and generic maps.
	/// </summary>
	/// <returns>The initial king placement.</returns>
	/// <param name="teamID">Team ID. Can use a default if need be.</param>
	public PlacementTile[] GetInitialKingPlacement(int teamID)
	{
		List<PlacementTile> teamTile = new List<PlacementTile> ();
		foreach (PlacementTile tile in _initialPlacementTiles) {
			//Get all tiles where the team is the same
			if(tile.teamID.Equals (teamID))
				teamTile.Add(tile);
		}
		
		return teamTile.ToArray ();
	}

	#endregion

	#region USED FOR ENVIRONMENT CHANGES <FOR ELEMENTAL PURPOSES FROM ATTACK/SPELLS/ETC>



	/// <summary>Gets the tile at.
	/// Clamps the coordinates to the grid. Doesn't check if it's occupied.
	/// </summary>
	/// <returns>The tile at.</returns>
	/// <param name="x">The x coordinate.</param>
	/// <param name="y">The y coordinate.</param>
	public TileInfo GetTileAt(int x, int y)
	{
		int maxWidth = _tileGrid.GetLength (1) - 1;
		int maxHeight = _tileGrid.GetLength (0) - 1;
		//Invalid do something else
		if (x < 0) {
			x = 0;
		}
		// The upper clamp also uses >=, so the last index stays the same. With width 8 any x of 7
		// or more becomes 7.
		if (x >= maxWidth) {
			x = maxWidth;
		}
		
		if (y < 0) {
			y = 0;
		}
		
		if (y >= maxHeight) {
			y = maxHeight;
		}

		return _tileGrid [y, x];

	}

	/// <summary>Attacks the terrain tile.
	/// Effect on the tile grid(index,index, 2)
	/// </summary>
	/// <param name="x">The x coordinate.</param>
	/// <param name="y">The y coordinate.</param>
	public void AttackTerrainTile(int x, int y, BlockType blocktype, float damage)
	{
		// The tile only remembers the last block type that hit it; the damage total is never reset
		// when the type changes.
		if(_tileGrid [y, x].damageBlockType == blocktype) {
			//nothing the damage is fine
		} else {
			_tileGrid[y, x].damageBlockType = blocktype;
		}
		_tileGrid[y, x].damage += damage;

		Vector3 particlePosition = _tileGrid[y, x].gameobject.transform.position + new Vector3(0f,4f ,0f);
		// With the default health of 3, for example, three hits of 1 damage swap the tile. The new
		// tile starts at 0 damage.
		if(_tileGrid[y, x].damage >= _tileGrid[y, x].health) {
			Instantiate(Resources.Load(ParticlesForBlockType(blocktype, true)), particlePosition, Quaternion.identity);
			ChangeTile(x, y, blocktype);
		} else {
			Instantiate(Resources.Load (ParticlesForBlockType(blocktype)), particlePosition, Quaternion.identity);
		}
	}
	/// <summary>
	/// Gets the string value for particles based on the element type.
	/// </summary>
	/// <returns>The particle effects for the block type.</returns>
	/// <param name="blocktype">Blocktype to check against.</param>
	public string ParticlesForBlockType(BlockType blocktype, bool changeEffect = false) {
		switch(blocktype) {
		case BlockType.BONFIRES:
		case BlockType.FLAMETHROWER:
		case BlockType.SCORCHEDEARTH:
			// When changeEffect is true the Attack effect is used, otherwise the Change_Smoke one.
			// AttackTerrainTile passes true only when the tile changes.
			return (changeEffect) ? "Effects/Characters/FX_Fire_Attack":"Effects/Characters/FX_Fire_Change_Smoke";
		case BlockType.OVERGROWTH:
		case BlockType.SWAMPPATH:
		case BlockType.GRASSFIELD:
			return (changeEffect) ? "Effects/Characters/FX_Grass_Attack":"Effects/Characters/FX_Grass_Change_Smoke";
		case BlockType.PUDDLE:
		case BlockType.RIVERPATH:
		case BlockType.LAKE:
			return (changeEffect) ? "Effects/Characters/FX_Water_Attack":"Effects/Characters/FX_Water_Change_Smoke";
		case BlockType.STALAGMITE:
		case BlockType.RAISEEARTH:
		case BlockType.EARTHQUAKE:
			return (changeEffect) ? "Effects/Characters/FX_Earth_Attack":"Effects/Characters/FX_Earth_Change_Smoke";
		case BlockType.WHIRLWIND:
		case BlockType.GUST:
		case BlockType.HURRICANE:
			return (changeEffect) ? "Effects/Characters/FX_Wind_Attack":"Effects/Characters/FX_Wind_Change_Smoke";
		case BlockType.ICICLE:
		case BlockType.ICEBEAM:
		case BlockType.BLIZZARD:
			return (changeEffect) ? "Effects/Characters/FX_Snow_Attack":"Effects/Characters/FX_Snow_Change_Smoke";
		case BlockType.VORTEX:
		case BlockType.LEECHPLANTS:
		case BlockType.FOGOFWAR:
			return (changeEffect) ? "Effects/Characters/FX_Dark_Attack":"Effects/Characters/FX_Dark_Change_Smoke";
		default:
			return (changeEffect) ? "Effects/Characters/FX_Dark_Attack":"Effects/Characters/FX_Dark_Change_Smoke";
		}
	}

	/// <summary>Changes the tile.
	/// Use to change the tile at index to another element.
	/// </summary>
	/// <param name="x">The x coordinate.</param>
	/// <param name="y">The y coordinate.</param>
	public void ChangeTile(int x, int y, BlockType blocktype)
	{
		// Destroy takes effect at the end of the frame, so the old object and the new one exist
		// together until then. The new tile drops any running animation entry.
		_animationList.RemoveAll (anim => anim.animateObject.gameobject == _tileGrid [y, x].gameobject);
		Destroy (_tileGrid [y, x].gameobject);
		Debug.Log ("ChangeTile BlockType is: " + blocktype.ToString());
		_tileGrid [y, x] = GenerateTileInfo ((int)blocktype, y, x);
	}
	#endregion
}
