/*
 * Draws an immediate-mode GUI screen for loading, adding, editing and deleting one user's monster
 * records on a remote server. OnGUI only draws controls and, on button presses, starts coroutines
 * that POST a WWWForm with the login token to an address held by DatabaseManager. After a
 * successful add, update or delete, the coroutine restarts GetMonsters. GetMonsters clears the
 * edit selection and hands the response to ParseJSONMonsters, which rebuilds monsterList for the
 * next OnGUI pass. AddMonster and UpdateMonster first turn the typed text into integers and clamp
 * each stat to a floor before sending.
 */
using System.Collections;
using UnityEngine;
using SimpleJSON;

//Sets up the Monster Database for changes
//Heavy usage of Coroutines and WWW instances
//Method order functionality: Get Monsters => Parse Monsters => (Button press event)
//If WWW instance spits back a text not a error - we successfully connected
public class BetaMonsterScreen : MonoBehaviour
{
	/// <summary>
	/// ID of the monster whose row was last opened for editing; set only by the Edit button and
	/// sent by Update Stats as the record to change.
	/// </summary>
	private int monsterID = 0;
	private JSONNode receivedNode;
	private bool showJSON = false;
	private bool showAddMonster = false;
	private Vector2 scrollView = new Vector2();
	/// <summary>
	/// Text of the username box at the moment a request is built; every request and every refresh
	/// after add, update or delete reads this field, not the value used for the last load.
	/// </summary>
	private string username = string.Empty;
	/// <summary>
	/// Raw text typed into the add-monster boxes; AddMonster receives these strings and does all
	/// conversion and clamping itself.
	/// </summary>
	private string monsterType = string.Empty;
	private string maxHealth = string.Empty;
	private string currentHealth = string.Empty;
	private string attack = string.Empty;
	private string defense = string.Empty;
	private string attackElemental = string.Empty;
	private string defenseElemental = string.Empty;
	private string speed = string.Empty;
	private string level = string.Empty;
	private string levelMax = string.Empty;
	private string EXP = string.Empty;
	private string dead = string.Empty;

	//variables for updating player data
	private string monsterTypeEdit = string.Empty;
	/// <summary>
	/// Copies of the selected monster's stats, filled once when Edit is clicked, so the text boxes
	/// can hold unsaved typing across frames without being overwritten from monsterList.
	/// </summary>
	private string maxHealthEdit = string.Empty;
	private string currentHealthEdit = string.Empty;
	private string attackEdit = string.Empty;
	private string defenseEdit = string.Empty;
	private string attackElementalEdit = string.Empty;
	private string defenseElementalEdit = string.Empty;
	private string speedEdit = string.Empty;
	private string levelEdit = string.Empty;
	private string levelMaxEdit = string.Empty;
	private string EXPEdit = string.Empty;
	private string deadEdit = string.Empty;
	
	
    /// <summary>
    /// Status text shown under the add and edit areas; only a failed monster-type parse replaces
    /// them, and GetMonsters resets the update message after each successful load.
    /// </summary>
    private string addmonsterMessage = "No messages, add monster stats first then attempt to add";
    private string updatemonsterMessage = "No messages, Update monster stats first";
	
	/// <summary>
	/// Index into monsterList of the row whose edit area is open, or -1 for none; it is an index,
	/// not an ID, so it has to be reset whenever the list is rebuilt.
	/// </summary>
	private int editMonsterNumber = -1;

	//List to hold MonsterInfo data
	private System.Collections.Generic.List<GamePlayer.MonsterInfo> monsterList = new System.Collections.Generic.List<GamePlayer.MonsterInfo>();

	/// <summary>
	/// Unity can call this several times per frame, for layout and then for drawing, so it must
	/// stay free of side effects apart from reacting to button presses. Every Begin call needs its
	/// matching End in the same pass, or the layout breaks.
	/// </summary>
	private void OnGUI()
	{
		// The whole screen sits in one scroll view so long monster lists and open edit areas stay
		// reachable; the returned position must be stored for the scroll offset to persist.
		scrollView = GUILayout.BeginScrollView(scrollView);
		GUILayout.BeginHorizontal();
		GUILayout.Label("Enter the username:");
		username = GUILayout.TextArea(username, GUILayout.Width(150));
		// Loads the list for whatever username is typed; the response replaces monsterList only
		// when the request succeeds.
		if(GUILayout.Button("Get Data"))
			StartCoroutine(GetMonsters(username));
		GUILayout.EndHorizontal();

		GUILayout.Box("Current Monsters listed below", GUILayout.Width(Screen.width - 10));
		
		// Each row draws a delete button, the ID, the type and an Edit toggle; the edit fields for
		// the selected row are drawn directly beneath it inside this loop.
		for (int i = 0; i < monsterList.Count; i++)
		{
			GUILayout.BeginHorizontal();			
			// Deletion goes straight to the server without confirmation; the row stays visible
			// until the refresh started by DeleteMonster rebuilds the list.
			if(GUILayout.Button("X ", GUILayout.Width(35)))
				StartCoroutine(DeleteMonster(monsterList[i].monsterID.ToString()));
	 
			GUILayout.Box(monsterList[i].monsterID.ToString(), GUILayout.Width(120));
			GUILayout.Label("Type: " + monsterList[i].monsterType.ToString());
  
			// Clicking Edit on the open row closes it; clicking another row moves the selection
			// and reloads the edit strings from that monster.
			if (GUILayout.Button("Edit", GUILayout.Width(60)))
			{
				if (editMonsterNumber == i)
					editMonsterNumber = -1;
				else
				{
					editMonsterNumber = i;
					
					monsterID = monsterList[i].monsterID;
					monsterTypeEdit = monsterList[i].monsterType.ToString();
					maxHealthEdit = monsterList[i].healthMax.ToString();
					currentHealthEdit = monsterList[i].healthCurrent.ToString();
					attackEdit = monsterList[i].attack.ToString();
					defenseEdit = monsterList[i].defense.ToString();
					attackElementalEdit = monsterList[i].attackElemental.ToString();
					defenseElementalEdit = monsterList[i].defenseElemental.ToString();
					speedEdit = monsterList[i].speed.ToString();
					levelEdit = monsterList[i].level.ToString();
					levelMaxEdit = monsterList[i].maxLevel.ToString();
					EXPEdit = monsterList[i].expcurrent.ToString();
					// bool.ToString gives "True" or "False", which is why UpdateMonster reads this
					// field with Convert.ToBoolean rather than as a number.
					deadEdit = monsterList[i].dead.ToString();
				}
			}
			
			GUILayout.EndHorizontal();
			
			
			/***Monster stats shown on the display screen while editing the monster***/

			//if edit is clicked
			if (editMonsterNumber == i)
			{
				GUILayout.BeginHorizontal();
				GUILayout.Label("Monster Type");
				monsterTypeEdit = GUILayout.TextArea(monsterTypeEdit, GUILayout.Width(200));
				GUILayout.EndHorizontal();

				GUILayout.BeginHorizontal();
				GUILayout.Label("Max Health");
				maxHealthEdit = GUILayout.TextArea(maxHealthEdit, GUILayout.Width(200));
				GUILayout.EndHorizontal();

				GUILayout.BeginHorizontal();
				GUILayout.Label("Current Health");
				currentHealthEdit = GUILayout.TextArea(currentHealthEdit, GUILayout.Width(200));
				GUILayout.EndHorizontal();

				GUILayout.BeginHorizontal();
				GUILayout.Label("Attack");
				attackEdit = GUILayout.TextArea(attackEdit, GUILayout.Width(200));
				GUILayout.EndHorizontal();

				GUILayout.BeginHorizontal();
				GUILayout.Label("Defense");
				defenseEdit = GUILayout.TextArea(defenseEdit, GUILayout.Width(200));
				GUILayout.EndHorizontal();

				GUILayout.BeginHorizontal();
				GUILayout.Label("Attack Elemental");
				attackElementalEdit = GUILayout.TextArea(attackElementalEdit, GUILayout.Width(200));
				GUILayout.EndHorizontal();

				GUILayout.BeginHorizontal();
				GUILayout.Label("Defense Elemental");
				defenseElementalEdit = GUILayout.TextArea(defenseElementalEdit, GUILayout.Width(200));
				GUILayout.EndHorizontal();

				GUILayout.BeginHorizontal();
				GUILayout.Label("Speed");
				speedEdit = GUILayout.TextArea(speedEdit, GUILayout.Width(200));
				GUILayout.EndHorizontal();

				GUILayout.BeginHorizontal();
				GUILayout.Label("Level");
				levelEdit = GUILayout.TextArea(levelEdit, GUILayout.Width(200));
				GUILayout.EndHorizontal();

				GUILayout.BeginHorizontal();
				GUILayout.Label("Level Max");
				levelMaxEdit = GUILayout.TextArea(levelMaxEdit, GUILayout.Width(200));
				GUILayout.EndHorizontal();

				GUILayout.BeginHorizontal();
				GUILayout.Label("EXP");
				EXPEdit = GUILayout.TextArea(EXPEdit, GUILayout.Width(200));
				GUILayout.EndHorizontal();

				GUILayout.BeginHorizontal();
				GUILayout.Label("Dead?");
				// In edit mode this box expects true or false text, unlike the add form, whose
				// Dead box expects a number.
				deadEdit = GUILayout.TextArea(deadEdit, GUILayout.Width(200));
				GUILayout.EndHorizontal();

				// Arguments follow UpdateMonster's parameter order, so current health is passed
				// before max health even though max health is drawn first.
				if(GUILayout.Button("Update Stats")) //ON CLICK EVENT TO UPDATE
					StartCoroutine(UpdateMonster(
						monsterID, 
						monsterTypeEdit,
						currentHealthEdit,
						maxHealthEdit,
						attackEdit,
						defenseEdit,
						attackElementalEdit,
						defenseElementalEdit,
						speedEdit,
						levelEdit,
						levelMaxEdit,
						EXPEdit,
						deadEdit
						)
					);
				
				// Shown only under the open row; it changes only when the type parse fails or a
				// successful reload resets it.
				GUILayout.Box(updatemonsterMessage, GUILayout.Width(Screen.width - 10));
			}
		}
		/***Stat entry area for adding a new monster, not for editing existing ones***/
		//This block sets the monster stats in text boxes, then sends them to the database
		GUILayout.BeginVertical();
		
		GUILayout.BeginHorizontal();
		GUILayout.Box("Click the button to show/hide the monster box below");
		// Toggling only hides the add boxes; their typed values are kept in the fields while
		// hidden.
		if (GUILayout.Button("Show/Hide"))
			showAddMonster = !showAddMonster;
		GUILayout.EndHorizontal();

		if (showAddMonster)
		{
			GUILayout.BeginHorizontal();
			GUILayout.Label("Monster Type");
			monsterType = GUILayout.TextArea(monsterType, GUILayout.Width(200));
			GUILayout.EndHorizontal();
			
			GUILayout.BeginHorizontal();
			GUILayout.Label("Max Health");
			maxHealth = GUILayout.TextArea(maxHealth, GUILayout.Width(200));
			GUILayout.EndHorizontal();

			GUILayout.BeginHorizontal();
			GUILayout.Label("Current Health");
			currentHealth = GUILayout.TextArea(currentHealth, GUILayout.Width(200));
			GUILayout.EndHorizontal();

			GUILayout.BeginHorizontal();
			GUILayout.Label("Attack");
			attack = GUILayout.TextArea(attack, GUILayout.Width(200));
			GUILayout.EndHorizontal();

			GUILayout.BeginHorizontal();
			GUILayout.Label("Defense");
			defense = GUILayout.TextArea(defense, GUILayout.Width(200));
			GUILayout.EndHorizontal();

			GUILayout.BeginHorizontal();
			GUILayout.Label("Attack Elemental");
			attackElemental = GUILayout.TextArea(attackElemental, GUILayout.Width(200));
			GUILayout.EndHorizontal();

			GUILayout.BeginHorizontal();
			GUILayout.Label("Defense Elemental");
			defenseElemental = GUILayout.TextArea(defenseElemental, GUILayout.Width(200));
			GUILayout.EndHorizontal();

			GUILayout.BeginHorizontal();
			GUILayout.Label("Speed");
			speed = GUILayout.TextArea(speed, GUILayout.Width(200));
			GUILayout.EndHorizontal();

			GUILayout.BeginHorizontal();
			GUILayout.Label("Level");
			level = GUILayout.TextArea(level, GUILayout.Width(200));
			GUILayout.EndHorizontal();

			GUILayout.BeginHorizontal();
			GUILayout.Label("Level Max");
			levelMax = GUILayout.TextArea(levelMax, GUILayout.Width(200));
			GUILayout.EndHorizontal();

			GUILayout.BeginHorizontal();
			GUILayout.Label("EXP");
			EXP = GUILayout.TextArea(EXP, GUILayout.Width(200));
			GUILayout.EndHorizontal();
			
			GUILayout.BeginHorizontal();
			GUILayout.Label("Dead?");
			// Typed as an integer here; AddMonster clamps it to 0 or 1, so 7 becomes 1 and -3
			// becomes 0.
			dead = GUILayout.TextArea(dead, GUILayout.Width(200));
			GUILayout.EndHorizontal();
			
			// Current health again precedes max health to match AddMonster's parameter order.
			if(GUILayout.Button("Add New Monster"))//ON CLICK EVENT TO ADD
				StartCoroutine(AddMonster(monsterType, 
					currentHealth,
					maxHealth, 
					attack, 
					defense,
					attackElemental, 
					defenseElemental, 
					speed, 
					level, 
					levelMax, 
					EXP, 
					dead));
			GUILayout.Box(addmonsterMessage, GUILayout.Width(Screen.width - 10));
		}
		GUILayout.EndVertical();

		GUILayout.EndScrollView();
	}

	/// <summary>
	/// Runs as a coroutine: it validates and converts every stat, posts the form and, on success,
	/// reloads the list. Every stat must be whole-number text, because Convert.ToInt32 throws on
	/// anything else and stops the coroutine before any request is sent.
	/// </summary>
	private IEnumerator AddMonster(string monsterType, 
		string currentHealth,
		string maxHealth,
		string attack, 
		string defense, 
		string attackElemental, 
		string defenseElemental, 
		string speed, 
		string level, 
		string levelMax, 
		string EXP, 
		string dead)
	{
		//Check if the monster type string is a valid monster type name or number (converted to upper case first)
		GamePlayer.MonsterTypes newType;
		try
		{
			// Upper-casing the input means a typed name matches only an enum member whose name is
			// upper case; a numeric string is parsed as the enum's underlying value.
			newType = (GamePlayer.MonsterTypes)System.Enum.Parse(typeof(GamePlayer.MonsterTypes), monsterType.ToUpper());
			print("New Type is: " + newType);
		}
		catch (System.Exception)
		{
			print("Failed due to incorrect monster type");
			addmonsterMessage = "Failed due to incorrect monster type";
			// Leaves the coroutine before any conversion or network call, so nothing is sent for
			// an unknown type.
			yield break;
		}

		//Convert the entered stats to numbers and clamp them to their minimum values
		int monsterTypeConverted = (int)newType; //Converts out the monster type's string to a number
		print("Converted monster type is: " + monsterTypeConverted);

		// One scratch variable is reused for each stat: convert, raise to the stat's floor, then
		// copy into that stat's own variable.
		int possibleValue = 0;
		int maxHealthConverted = 0;
		possibleValue = System.Convert.ToInt32(maxHealth);
		// Health values have a floor of 0, so -5 is sent as 0 and 30 stays 30.
		if (possibleValue <= 0)
			possibleValue = 0;

		maxHealthConverted = possibleValue;
		print("Converted max health is: " + possibleValue);

		int currentHealthConverted = 0;
		possibleValue = System.Convert.ToInt32(currentHealth);
		if (possibleValue <= 0)
			possibleValue = 0;

		currentHealthConverted = possibleValue;
		print("Converted current health is: " + possibleValue);

		int attackConverted = 0;
		possibleValue = System.Convert.ToInt32(attack);
		// Attack, defense, both elemental values, speed and level share a floor of 1, so 0 or -4
		// is sent as 1.
		if (possibleValue <= 1)
			possibleValue = 1;

		attackConverted = possibleValue;
		print("Converted attack is: " + possibleValue);

		int defenseConverted = 0;
		possibleValue = System.Convert.ToInt32(defense);
		if (possibleValue <= 1)
			possibleValue = 1;

		defenseConverted = possibleValue;
		print("Converted defense is: " + possibleValue);

		int attackElementalConverted = 0;
		possibleValue = System.Convert.ToInt32(attackElemental);
		if (possibleValue <= 1)
			possibleValue = 1;

		attackElementalConverted = possibleValue;
		print("Converted attack element is: " + possibleValue);

		int defenseElementalConverted = 0;
		possibleValue = System.Convert.ToInt32(defenseElemental);
		if (possibleValue <= 1)
			possibleValue = 1;

		defenseElementalConverted = possibleValue;
		print("Converted defense element is: " + possibleValue);

		int speedConverted = 0;
		possibleValue = System.Convert.ToInt32(speed);
		if (possibleValue <= 1)
			possibleValue = 1;

		speedConverted = possibleValue;
		print("Converted speed is: " + possibleValue);

		int levelConverted = 0;
		possibleValue = System.Convert.ToInt32(level);
		if (possibleValue <= 1)
			possibleValue = 1;

		levelConverted = possibleValue;
		print("Converted level is: " + possibleValue);

		int levelMaxConverted = 0;
		possibleValue = System.Convert.ToInt32(levelMax);
		// Max level has a floor of 2, so 1 is sent as 2.
		if (possibleValue <= 2)
			possibleValue = 2;

		levelMaxConverted = possibleValue;
		print("Converted level max is: " + possibleValue);

		int EXPConverted = 0;
		possibleValue = System.Convert.ToInt32(EXP);
		// EXP has a floor of 100, so 40 is sent as 100 and 250 stays 250.
		if (possibleValue <= 100)
			possibleValue = 100;

		EXPConverted = possibleValue;
		print("Converted EXP is: " + possibleValue);

		int deadConverted = 0;
		possibleValue = System.Convert.ToInt32(dead);
		// Dead is clamped into the range 0 to 1, and only 0 or 1 reaches the form.
		if (possibleValue > 1)
			possibleValue = 1;
		else if (possibleValue < 0)
			possibleValue = 0;

		deadConverted = possibleValue;
		print("Converted dead is: " + possibleValue);

		//This adds the data of the monster as it is.
		WWWForm form = new WWWForm();
		// Uses the username field, so the monster is added to whichever user is typed in the box
		// when the button is pressed.
		form.AddField("username", username);
		form.AddField("monsterType", monsterTypeConverted);
		form.AddField("currentHealth", currentHealthConverted);
		form.AddField("maxHealth", maxHealthConverted);
		form.AddField("attack", attackConverted);
		form.AddField("defense", defenseConverted);
		form.AddField("attackElemental", attackElementalConverted);
		form.AddField("defenseElemental", defenseElementalConverted);
		form.AddField("speed", speedConverted);
		form.AddField("level", levelConverted);
		form.AddField("levelMax", levelMaxConverted);
		form.AddField("EXP", EXPConverted);
		form.AddField("dead", deadConverted);
		// The token from DatabaseManager goes with every request made by this class.
		form.AddField("token", DatabaseManager.LOGINTOKEN);
		
		//Post the form to the PHP address held in DatabaseManager
		WWW www = new WWW(DatabaseManager.PHPADDMONSTER, form);
		// Suspends the coroutine until the request finishes; error is null only when the request
		// itself succeeded, not when the server reports a problem in its text.
		yield return www;
		if (www.error != null)
			print(www.error);
		else
		{
			print(www.text);				
			// A fresh load is started rather than editing monsterList locally, so the list always
			// shows what the server returned.
			StartCoroutine(GetMonsters(username));
		}
	}

	/// <summary>
	/// Posts the username, monster ID and token, then on success reloads the list so the deleted
	/// row disappears.
	/// </summary>
	private IEnumerator DeleteMonster(string id)
	{
		
		WWWForm form = new WWWForm(); //Build the form from the selected monster, then POST it to the database
		form.AddField("username", username);
		form.AddField("monsterID", id);
		form.AddField("token", DatabaseManager.LOGINTOKEN);
		WWW www = new WWW(DatabaseManager.PHPDELETEMONSTER, form);
		yield return www;
		if (www.error != null)
			print(www.error);
		else
		{
			print(www.text);
			StartCoroutine(GetMonsters(username));
		}
	}
	
	/// <summary>
	/// Mirrors AddMonster's conversion and floors, with two differences: it also sends the monster
	/// ID, and it reads dead as true or false text.
	/// </summary>
	private IEnumerator UpdateMonster(int id, 
		string monsterType, 
		string currentHealth,
		string maxHealth, 
		string attack, 
		string defense, 
		string attackElemental, 
		string defenseElemental, 
		string speed, 
		string level, 
		string levelMax, 
		string EXP, 
		string dead)
	{
		//Check if the monster type string is a valid monster type name or number (converted to upper case first)
		GamePlayer.MonsterTypes newType;
		try
		{
			// Edit mode fills this box with the enum name from ToString, so an unchanged type
			// parses back to the same member when that name is upper case.
			newType = (GamePlayer.MonsterTypes)System.Enum.Parse(typeof(GamePlayer.MonsterTypes), monsterType.ToUpper());
			print("New Type is: " + newType);
		}
		catch (System.Exception)
		{
			print("Failed due to incorrect monster type");
			updatemonsterMessage = "Failed due to incorrect monster type";
			yield break;
		}
		
		int possibleValue = 0;
		int monsterTypeConverted = (int)newType; //Converts out the monster type's string to a number
		print("Converted monster type is: " + monsterTypeConverted);
		
		int maxHealthConverted = 0;
		possibleValue = System.Convert.ToInt32(maxHealth);
		if (possibleValue <= 0)
			possibleValue = 0;

		maxHealthConverted = possibleValue;
		print("Converted max health is: " + possibleValue);

		int currentHealthConverted = 0;
		possibleValue = System.Convert.ToInt32(currentHealth);
		if (possibleValue <= 0)
			possibleValue = 0;

		currentHealthConverted = possibleValue;
		print("Converted current health is: " + possibleValue);

		int attackConverted = 0;
		possibleValue = System.Convert.ToInt32(attack);
		if (possibleValue <= 1)
			possibleValue = 1;

		attackConverted = possibleValue;
		print("Converted attack is: " + possibleValue);

		int defenseConverted = 0;
		possibleValue = System.Convert.ToInt32(defense);
		if (possibleValue <= 1)
			possibleValue = 1;

		defenseConverted = possibleValue;
		print("Converted defense is: " + possibleValue);

		int attackElementalConverted = 0;
		possibleValue = System.Convert.ToInt32(attackElemental);
		if (possibleValue <= 1)
			possibleValue = 1;

		attackElementalConverted = possibleValue;
		print("Converted attack element is: " + possibleValue);

		int defenseElementalConverted = 0;
		possibleValue = System.Convert.ToInt32(defenseElemental);
		if (possibleValue <= 1)
			possibleValue = 1;

		defenseElementalConverted = possibleValue;
		print("Converted defense element is: " + possibleValue);

		int speedConverted = 0;
		possibleValue = System.Convert.ToInt32(speed);
		if (possibleValue <= 1)
			possibleValue = 1;

		speedConverted = possibleValue;
		print("Converted speed is: " + possibleValue);

		int levelConverted = 0;
		possibleValue = System.Convert.ToInt32(level);
		if (possibleValue <= 1)
			possibleValue = 1;

		levelConverted = possibleValue;
		print("Converted level is: " + possibleValue);

		int levelMaxConverted = 0;
		possibleValue = System.Convert.ToInt32(levelMax);
		if (possibleValue <= 2)
			possibleValue = 2;

		levelMaxConverted = possibleValue;
		print("Converted level max is: " + possibleValue);

		int EXPConverted = 0;
		possibleValue = System.Convert.ToInt32(EXP);
		if (possibleValue <= 100)
			possibleValue = 100;

		EXPConverted = possibleValue;
		print("Converted EXP is: " + possibleValue);

		int deadConverted = 0;
		// Convert.ToBoolean accepts "True" or "False" in any letter case and throws on other text
		// such as "1", so dead becomes 1 or 0 only after a valid boolean string.
		bool testDead = System.Convert.ToBoolean(dead);
		if (testDead)
			possibleValue = 1;
		else
			possibleValue = 0;

		deadConverted = possibleValue;
		print("Converted dead is: " + possibleValue);
		
		//Add WWW form properties so can input it to the database
		//This adds the data of the monster as it is.
		WWWForm form = new WWWForm();
		form.AddField("username", username);
		// The ID comes from the monsterID field captured when Edit was clicked, not from the
		// current row.
		form.AddField("monsterID", id);
		form.AddField("monsterType", monsterTypeConverted);
		form.AddField("currentHealth", currentHealthConverted);
		form.AddField("maxHealth", maxHealthConverted);
		form.AddField("attack", attackConverted);
		form.AddField("defense", defenseConverted);
		form.AddField("attackElemental", attackElementalConverted);
		form.AddField("defenseElemental", defenseElementalConverted);
		form.AddField("speed", speedConverted);
		form.AddField("level", levelConverted);
		form.AddField("levelMax", levelMaxConverted);
		form.AddField("EXP", EXPConverted);
		form.AddField("dead", deadConverted);
		form.AddField("token", DatabaseManager.LOGINTOKEN);
		
		WWW www = new WWW(DatabaseManager.PHPUPDATEMONSTER, form); //Post the monster's form
		yield return www; //Wait until the request has finished
		if (www.error != null)
			print(www.error);
		else
		{
			print(www.text);
			// On success the list is reloaded, which also closes the edit area and resets its
			// message.
			StartCoroutine(GetMonsters(username));
		}
	}

	/// <summary>
	/// Loads all monsters for the given user. The parameter hides the username field, so the posted
	/// name is whatever the caller passed.
	/// </summary>
	private IEnumerator GetMonsters(string username)
	{
		//Post the username and token to the PHP address held in DatabaseManager
		WWWForm form = new WWWForm();
		form.AddField("username", username);
		form.AddField("token", DatabaseManager.LOGINTOKEN);
		
		WWW www = new WWW(DatabaseManager.PHPMONSTERDATA, form);
		
		yield return www; //Wait until the request has finished
		// Before parsing, the selection is cleared because the rebuilt list may order or count
		// rows differently, and an old index could open the wrong monster.
		if (www.error != null)
			print(www.error);
		else
		{
			//Resets the fields
			editMonsterNumber = -1;
			updatemonsterMessage = "No messages, Update monster stats first";
			ParseJSONMonsters(www.text);
		}
	}

	//Parses the returned JSON text by hand; each field is followed by a second entry, so every other entry is skipped
	private void ParseJSONMonsters(string node)
	{
		// A new list replaces the old one rather than clearing it. OnGUI and coroutines both run
		// on the main thread, so the list never changes during a draw loop.
		monsterList = new System.Collections.Generic.List<GamePlayer.MonsterInfo>();
		//Split the raw text into one part per monster object
		string[] temp_nodes = node.Split(new char[]{'}'});
		// Stopping one short skips that trailing piece, for example the "]" at the end of an
		// array.
		for (int i = 0; i < temp_nodes.Length - 1; i++)
		{
			//Get rid of [ and { from string only
			temp_nodes[i] = temp_nodes[i].Replace("[", " ");
			// The ",{" replacement must come before the "{" replacement, so the comma left between
			// objects is removed along with the brace.
			temp_nodes[i] = temp_nodes[i].Replace(",{", " ");
			temp_nodes[i] = temp_nodes[i].Replace("{", " ");
			temp_nodes[i] = temp_nodes[i].Replace("}", " ");
			temp_nodes[i] = temp_nodes[i].Trim();
			// For a piece like "a":"5","a":"5","b":"2","b":"2", this yields four entries, with
			// each value at an even index and its duplicate at the following odd index.
			string[] temp_split = temp_nodes[i].Split(new char[] {','}); //Splits the monster into its fields
			GamePlayer.MonsterInfo info = new GamePlayer.MonsterInfo();

			// Stepping by two reads only the first copy of each field, so field n of the response
			// is read at j = 2n.
			for (int j = 0; j < temp_split.Length; j += 2) //Skip every second entry
			{
				// Quotes become spaces rather than being removed, so "id":"5" becomes  id : 5  and
				// the value part is " 5 ". Convert.ToInt32 accepts the surrounding spaces, but
				// ownerName keeps them.
				temp_split[j] = temp_split[j].Replace('\"', ' '); //Replace the quotes with spaces
				// Splitting on the colon puts the field name at index 0 and the value at index 1.
				// Only index 1 is used, so field names are never checked.
				string[] temp_statName_split = temp_split[j].Split(new char[]{':'}); //Split the stat name from its value
				
				if (j == 0)
				{
					// Fields are matched by position alone: 0 is the ID, 2 the type, 4 is ignored,
					// 6 the owner, then current health, max health, attack, defense, both
					// elementals, speed, level, max level and EXP follow at each next even index.
					// Dead at 28 becomes true for any nonzero number.
					info.monsterID = System.Convert.ToInt32(temp_statName_split[1]);
				}
				else if (j == 2)
				{
					// The number is cast straight to the enum, so values outside the defined
					// members are kept as they are.
					info.monsterType = (GamePlayer.MonsterTypes)System.Convert.ToInt32(temp_statName_split[1]);
				}
				else if (j == 4)
					continue;
				else if (j == 6)
					info.ownerName = temp_statName_split[1];
				else if (j == 8)
					info.healthCurrent = System.Convert.ToInt32(temp_statName_split[1]);
				else if (j == 10)
					info.healthMax = System.Convert.ToInt32(temp_statName_split[1]);
				else if (j == 12)
					info.attack = System.Convert.ToInt32(temp_statName_split[1]);
				else if (j == 14)
					info.defense = System.Convert.ToInt32(temp_statName_split[1]);
				else if (j == 16)
					info.attackElemental = System.Convert.ToInt32(temp_statName_split[1]);
				else if (j == 18)
					info.defenseElemental = System.Convert.ToInt32(temp_statName_split[1]);
				else if (j == 20)
					info.speed = System.Convert.ToInt32(temp_statName_split[1]);
				else if (j == 22)
					info.level = System.Convert.ToInt32(temp_statName_split[1]);
				else if (j == 24)
					info.maxLevel = System.Convert.ToInt32(temp_statName_split[1]);
				else if (j == 26)
					info.expcurrent = System.Convert.ToInt32(temp_statName_split[1]);
				else if (j == 28)
					info.dead = System.Convert.ToInt32(temp_statName_split[1]) != 0;
			}
			// Every piece is added, even when it has fewer fields than expected; fields that never
			// appear keep the defaults of a new MonsterInfo.
			monsterList.Add(info);
		}
	}
}
