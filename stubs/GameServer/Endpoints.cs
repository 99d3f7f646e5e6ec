// Stand-in for the game's PHP pages: users, session tokens, items, monsters, beta sign-ups and analytics kept in memory, answered in the formats the scripts parse.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

public class Endpoints
{
	class User
	{
		public int id;
		public string name;
		public string password;
		public string email;
		public string token;
		public List<Item> items = new List<Item>();
	}

	class Item
	{
		public int type;
		public int amount;
	}

	class Monster
	{
		public int id;
		public User owner;
		public int[] stats;
	}

	/// <summary>
	/// The stat fields that BetaMonsterScreen posts, in the column order that its parser reads
	/// after monsterID, userID and ownerName (monsterType first).
	/// </summary>
	static readonly string[] MonsterStats = { "monsterType", "currentHealth", "maxHealth", "attack", "defense",
		"attackElemental", "defenseElemental", "speed", "level", "levelMax", "EXP", "dead" };

	Dictionary<string, User> users = new Dictionary<string, User>(StringComparer.Ordinal);
	Dictionary<string, User> sessions = new Dictionary<string, User>(StringComparer.Ordinal);
	List<Monster> monsters = new List<Monster>();
	List<string> betaSignUps = new List<string>();
	HashSet<string> analyticIds = new HashSet<string>(StringComparer.Ordinal);
	List<KeyValuePair<string, string>> analyticMessages = new List<KeyValuePair<string, string>>();
	int lastUserId;
	int lastMonsterId;
	int lastAnalyticId;

	/// <summary>The item and monster pages: they carry a login token and name the user they edit.</summary>
	Dictionary<string, Func<User, Dictionary<string, string>, string>> tokenPages;

	public Endpoints()
	{
		tokenPages = new Dictionary<string, Func<User, Dictionary<string, string>, string>> {
			{ "getitems.php", GetItems }, { "additem.php", AddItem }, { "deleteitem.php", DeleteItem },
			{ "monsterdata.php", MonsterData }, { "addmonster.php", AddMonster },
			{ "updatemonster.php", UpdateMonster }, { "deletemonster.php", DeleteMonster } };
	}

	/// <summary>
	/// The reply text for the page named by the last path segment, or null for a page that does
	/// not exist (404).
	/// </summary>
	public string Answer(string page, Dictionary<string, string> form)
	{
		page = page.ToLowerInvariant();
		if (page.StartsWith("verifybeta"))
			return VerifyBeta(form);
		switch (page)
		{
			case "checkconnection.php": return "Connected";
			case "register.php": return Register(form);
			case "login.php": return Login(form);
			case "logout.php": return Logout(form);
			case "betasignup.php": return BetaSignUp(form);
			case "analyticid.php": return AnalyticId();
			case "analytic.php": return Analytic(form);
		}
		Func<User, Dictionary<string, string>, string> tool;
		if (!tokenPages.TryGetValue(page, out tool))
			return null;
		if (!TokenIssued(form))
			return "failedtoken";
		User user = NamedUser(form);
		if (user == null)
			return "Username does not exist!";
		return tool(user, form);
	}

	static string Field(Dictionary<string, string> form, string name)
	{
		string value;
		return form.TryGetValue(name, out value) ? value : null;
	}

	static bool Number(Dictionary<string, string> form, string name, out int value)
	{
		value = 0;
		string text = Field(form, name);
		return text != null && int.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
	}

	#region Accounts
	/// <summary>
	/// A beta key is a licence and none is ever accepted.
	/// </summary>
	string VerifyBeta(Dictionary<string, string> form)
	{
		return "betakeyrefused";
	}

	/// <summary>
	/// "successfull" (sic) is what LoginRegistration and DatabaseUserCreation look for, and it
	/// also holds BetaLoginScreen's "successful". Refusals never contain "successful".
	/// </summary>
	string Register(Dictionary<string, string> form)
	{
		// BetaLoginScreen's registration always carries the betakey field; every key is refused.
		if (Field(form, "betakey") != null)
			return "failedregistry,betakeyrefused";
		string name = Field(form, "username");
		string password = Field(form, "password");
		if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(password))
			return "failedregistry,emptyfields";
		if (users.ContainsKey(name))
			return "failedregistry,usernametaken";
		User user = new User();
		user.id = ++lastUserId;
		user.name = name;
		user.password = password;
		user.email = Field(form, "email") ?? "";
		users[name] = user;
		return "successfull";
	}

	string Login(Dictionary<string, string> form)
	{
		string name = Field(form, "username");
		string password = Field(form, "password");
		if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(password))
			return "failedlogin";
		User user;
		if (!users.TryGetValue(name, out user))
			return "Username does not exist!";
		if (user.password != password)
			return "failedloginpassword";
		// One session per user: a new log-in ends the previous one.
		if (user.token != null)
			sessions.Remove(user.token);
		user.token = Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();
		sessions[user.token] = user;
		return "successful," + user.token;
	}

	/// <summary>
	/// LoginRegistration sends the token as "session" and ends the session only on an exact
	/// "successful".
	/// </summary>
	string Logout(Dictionary<string, string> form)
	{
		string name = Field(form, "username");
		string token = Field(form, "session");
		User user;
		if (token == null || !sessions.TryGetValue(token, out user) || user.name != name)
			return "failedlogout";
		sessions.Remove(token);
		user.token = null;
		return "successful";
	}

	/// <summary>
	/// The pages that carry a login token send it as the field "token" (the value of
	/// DatabaseManager.LOGINTOKEN); any live session's token is accepted, since the item and
	/// monster tools edit the user whose name is typed.
	/// </summary>
	bool TokenIssued(Dictionary<string, string> form)
	{
		string token = Field(form, "token");
		return !string.IsNullOrEmpty(token) && sessions.ContainsKey(token);
	}

	User NamedUser(Dictionary<string, string> form)
	{
		string name = Field(form, "username");
		User user;
		return name != null && users.TryGetValue(name, out user) ? user : null;
	}
	#endregion

	#region BetaSignUpAndAnalytics
	string BetaSignUp(Dictionary<string, string> form)
	{
		string email = (Field(form, "email") ?? "").Trim();
		if (email.Length == 0 || !email.Contains("@"))
			return "failedsignup,invalidemail";
		if (betaSignUps.Contains(email))
			return "failedsignup,alreadysignedup";
		betaSignUps.Add(email);
		return "successful";
	}

	/// <summary>
	/// A number not given before; Analytics keeps the whole reply text as its id.
	/// </summary>
	string AnalyticId()
	{
		string id = (++lastAnalyticId).ToString(CultureInfo.InvariantCulture);
		analyticIds.Add(id);
		return id;
	}

	/// <summary>
	/// The id comes in the field "token". Analytics posts an empty one until analyticid.php has
	/// answered (its own comment says so), so an empty id is kept too; an id never given is
	/// refused.
	/// </summary>
	string Analytic(Dictionary<string, string> form)
	{
		string message = Field(form, "message");
		string id = Field(form, "token") ?? "";
		if (message == null)
			return "failedanalytic,nomessage";
		if (id.Length > 0 && !analyticIds.Contains(id))
			return "failedanalytic,unknownid";
		analyticMessages.Add(new KeyValuePair<string, string>(id, message));
		return "successful";
	}
	#endregion

	#region Items
	/// <summary>
	/// A JSON array of rows as PHP gives a MySQL row fetched both ways: each column by number,
	/// then by name. BetaItemScreen reads the numbered ones by position.
	/// </summary>
	string GetItems(User user, Dictionary<string, string> form)
	{
		List<string[][]> rows = new List<string[][]>();
		foreach (Item item in user.items)
		{
			rows.Add(new string[][] {
				new string[] { "itemID", Text(item.type) },
				new string[] { "itemAmount", Text(item.amount) },
				new string[] { "userID", Text(user.id) } });
		}
		return Json(rows);
	}

	/// <summary>
	/// Adds itemAmount (Remove posts -1) to the user's row of that item type, making the row
	/// when there is none; an amount that would fall below 1 is refused.
	/// </summary>
	string AddItem(User user, Dictionary<string, string> form)
	{
		int type, amount;
		if (!Number(form, "itemType", out type) || !Number(form, "itemAmount", out amount) || type < 0)
			return "failedadditem,badfields";
		Item item = user.items.Find(i => i.type == type);
		int total = (item == null ? 0 : item.amount) + amount;
		if (total < 1)
			return "failedadditem,amountbelowone";
		if (item == null)
		{
			item = new Item();
			item.type = type;
			user.items.Add(item);
		}
		item.amount = total;
		return "successful";
	}

	/// <summary>
	/// BetaItemScreen sends the item type as "itemID"; the user's row of that type goes.
	/// </summary>
	string DeleteItem(User user, Dictionary<string, string> form)
	{
		int type;
		if (!Number(form, "itemID", out type))
			return "faileddeleteitem,badfields";
		if (user.items.RemoveAll(i => i.type == type) == 0)
			return "faileddeleteitem,noitem";
		return "successful";
	}
	#endregion

	#region Monsters
	/// <summary>
	/// Columns: monsterID, monsterType, userID (skipped by the parser), ownerName, then the
	/// stats in MonsterStats order after monsterType; dead comes last.
	/// </summary>
	string MonsterData(User user, Dictionary<string, string> form)
	{
		List<string[][]> rows = new List<string[][]>();
		foreach (Monster monster in monsters)
		{
			if (monster.owner != user)
				continue;
			List<string[]> row = new List<string[]>();
			row.Add(new string[] { "monsterID", Text(monster.id) });
			row.Add(new string[] { MonsterStats[0], Text(monster.stats[0]) });
			row.Add(new string[] { "userID", Text(user.id) });
			row.Add(new string[] { "ownerName", user.name });
			for (int s = 1; s < MonsterStats.Length; s++)
				row.Add(new string[] { MonsterStats[s], Text(monster.stats[s]) });
			rows.Add(row.ToArray());
		}
		return Json(rows);
	}

	static int[] ReadStats(Dictionary<string, string> form)
	{
		int[] stats = new int[MonsterStats.Length];
		for (int s = 0; s < MonsterStats.Length; s++)
		{
			if (!Number(form, MonsterStats[s], out stats[s]))
				return null;
		}
		return stats;
	}

	string AddMonster(User user, Dictionary<string, string> form)
	{
		int[] stats = ReadStats(form);
		if (stats == null)
			return "failedaddmonster,badfields";
		Monster monster = new Monster();
		monster.id = ++lastMonsterId;
		monster.owner = user;
		monster.stats = stats;
		monsters.Add(monster);
		return "successful";
	}

	/// <summary>
	/// The monster named by monsterID, when it belongs to the posted username.
	/// </summary>
	Monster OwnedMonster(Dictionary<string, string> form, User user)
	{
		int id;
		if (!Number(form, "monsterID", out id))
			return null;
		return monsters.Find(m => m.id == id && m.owner == user);
	}

	string UpdateMonster(User user, Dictionary<string, string> form)
	{
		Monster monster = OwnedMonster(form, user);
		if (monster == null)
			return "failedupdatemonster,nomonster";
		int[] stats = ReadStats(form);
		if (stats == null)
			return "failedupdatemonster,badfields";
		monster.stats = stats;
		return "successful";
	}

	string DeleteMonster(User user, Dictionary<string, string> form)
	{
		Monster monster = OwnedMonster(form, user);
		if (monster == null)
			return "faileddeletemonster,nomonster";
		monsters.Remove(monster);
		return "successful";
	}
	#endregion

	#region Json
	static string Text(int value)
	{
		return value.ToString(CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// [{"0":"v0","name0":"v0","1":"v1","name1":"v1",...},...]: every value a string, as PHP's
	/// json_encode gives MySQL columns. An empty list is "[]".
	/// </summary>
	static string Json(List<string[][]> rows)
	{
		StringBuilder json = new StringBuilder("[");
		for (int r = 0; r < rows.Count; r++)
		{
			if (r > 0)
				json.Append(',');
			json.Append('{');
			for (int c = 0; c < rows[r].Length; c++)
			{
				if (c > 0)
					json.Append(',');
				string value = Quote(rows[r][c][1]);
				json.Append(Quote(Text(c))).Append(':').Append(value).Append(',');
				json.Append(Quote(rows[r][c][0])).Append(':').Append(value);
			}
			json.Append('}');
		}
		return json.Append(']').ToString();
	}

	static string Quote(string text)
	{
		StringBuilder quoted = new StringBuilder("\"");
		foreach (char c in text)
		{
			if (c == '"' || c == '\\')
				quoted.Append('\\').Append(c);
			else if (c < ' ')
				quoted.Append("\\u").Append(((int)c).ToString("x4"));
			else
				quoted.Append(c);
		}
		return quoted.Append('"').ToString();
	}
	#endregion
}
