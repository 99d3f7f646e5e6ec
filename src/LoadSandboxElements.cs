using UnityEngine;

public class LoadSandboxElements : MonoBehaviour {
	public Shader theShader;
	int levelCnt;
	public UITable theTableScript;

	
	//indicates whether or not there are pictures and levels for the 20 spaces
	static int maxLevelCount = 20;
	/// <summary>
	/// All arrays share the same 20 slots; a slot index means the same level in each.
	/// </summary>
	bool[] areThereLevels = new bool[maxLevelCount];
	string[] levelNames = new string[maxLevelCount];
	GameObject[] theTempObjects = new GameObject[maxLevelCount];
	UITexture[] theTempTextures = new UITexture[maxLevelCount];
	Material[] theMaterials = new Material[maxLevelCount];
	Texture[] theShows = new Texture[maxLevelCount];
	Vector3 theScale = new Vector3(100,75,1);
	
	// Use this for initialization
	void Start () {
		theTableScript = GetComponent<UITable>();
		//starting with some nonzero number of levels
		areThereLevels[0] = true;
		areThereLevels[3] = true;
		areThereLevels[4] = true;
		areThereLevels[6] = true;
		areThereLevels[10] = true;
		areThereLevels[11] = true;
		areThereLevels[14] = true;
		areThereLevels[17] = true;
		areThereLevels[19] = true;

		levelNames[0] = "Super Level";
		levelNames[3] = "Shit Level";
		levelNames[4] = "Woo Level";
		levelNames[6] = "FireDome";
		levelNames[10] = "WaterSpalss";
		levelNames[11] = "Lvel Name";
		levelNames[14] = "Level Level";
		levelNames[17] = "Space LEvel";
		levelNames[19] = "Final Level";
		
		// Defaults are saved and then read back, so any stored values are overwritten on every
		// start.
		PlayerPrefsX.SetBoolArray("SandboxLevelBools",areThereLevels);
		PlayerPrefsX.SetStringArray("SandboxLevelNames",levelNames);
		//start up the level stuff the first time
		areThereLevels = PlayerPrefsX.GetBoolArray("SandboxLevelBools");
		levelNames = PlayerPrefsX.GetStringArray("SandboxLevelNames");
		// The loop assumes both returned arrays hold at least maxLevelCount entries.
		for(int i = 0; i < maxLevelCount; i++)
		{
			if(areThereLevels[i])
			{
				theTempObjects[i] = Instantiate(
					Resources.Load("Prefabs/SandboxPicturePrefab")) as GameObject;
					
				//set name
				theTempObjects[i].name = levelNames[i];
				theTempTextures[i] = theTempObjects[i].GetComponent<UITexture>();
				// The material path is built from the level name, e.g. "FireDome" loads "Main
				// Menu/SandboxPics/FireDomeMaterial".
				theTempTextures[i].material = (Material)Resources.Load("Main Menu/SandboxPics/"+theTempObjects[i].name+"Material");
				
				//set specifications to the new texture
				theTempTextures[i].shader = theShader;
				theTempObjects[i].transform.parent = this.transform;
				// 100 by 75 keeps each picture at a 4:3 ratio.
				theTempObjects[i].transform.localScale = theScale;
				// Reposition runs after each added child so the table lays out the new picture.
				theTableScript.Reposition();
			
			}
		}
		
		
	}
		
	// Update is called once per frame
	void Update () {
	
	}
}
