/// <summary>
/// The web server's addresses for the Beta* screens, and the login kept after BetaLoginScreen
/// logs in: the other screens post LOGINTOKEN as their "token" field.
/// </summary>
public static class DatabaseManager {
	public static readonly string PHPVERIFYBETA = "http://www.game-server.example/Terramental/terramental_network/gameconnection/verifybeta.php";
	public static readonly string PHPLOGIN = "https://www.game-server.example/Terramental/terramental_network/gameconnection/login.php";
	public static readonly string PHPREGISTER = "https://www.game-server.example/Terramental/terramental_network/gameconnection/register.php";
	public static readonly string PHPGETITEMS = "http://www.game-server.example/Terramental/terramental_network/gameconnection/getitems.php";
	public static readonly string PHPADDITEM = "http://www.game-server.example/Terramental/terramental_network/gameconnection/additem.php";
	public static readonly string PHPDELETEITEM = "http://www.game-server.example/Terramental/terramental_network/gameconnection/deleteitem.php";
	public static readonly string PHPMONSTERDATA = "http://www.game-server.example/Terramental/terramental_network/gameconnection/monsterdata.php";
	public static readonly string PHPADDMONSTER = "http://www.game-server.example/Terramental/terramental_network/gameconnection/addmonster.php";
	public static readonly string PHPDELETEMONSTER = "http://www.game-server.example/Terramental/terramental_network/gameconnection/deletemonster.php";
	public static readonly string PHPUPDATEMONSTER = "http://www.game-server.example/Terramental/terramental_network/gameconnection/updatemonster.php";

	/// <summary>
	/// Empty until a login succeeds.
	/// </summary>
	public static string USERNAME = string.Empty;
	public static string LOGINTOKEN = string.Empty;

	/// <summary>
	/// Keeps the user and the token that the server sent back on login.
	/// </summary>
	public static void SetDatabaseManager(string username, string token) {
		USERNAME = username;
		LOGINTOKEN = token;
	}
}
