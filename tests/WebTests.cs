using System;
using UnityEngine;
using Xunit;

static class Web
{
	/// <summary>
	/// Hierarchy path prefix under which GameObject.Find looks up the Login scene's panels.
	/// </summary>
	public const string Ui = "UI Root (2D)/Camera/Anchor/";

	/// <summary>USER registered and logged in on the Login scene, then SCENE.</summary>
	public static Host.Session LoggedIn(string scene, string user)
	{
		Host.Session session = LoginTests.LogIn(user, "secret1");
		session.Run("scene " + scene);
		return session;
	}

	/// <summary>Runs RUN while the server answers every page with 404 Not Found.</summary>
	public static void ServerDown(System.Action run)
	{
		Environment.SetEnvironmentVariable("GAME_SERVER", TestHost.Server + "/#");
		try { run(); } finally { Environment.SetEnvironmentVariable("GAME_SERVER", TestHost.Server); }
	}

	public static bool Drew(string line)
	{
		// Matches a whole drawn line such as "label: Amount: 12", not a substring of one.
		return GUI.LastFrame.Contains(line);
	}
}

public class WebBetaLoginTests
{
	const string Ui = Web.Ui;

	[Fact]
	public void ABetaKeyIsRefusedAndTheErrorPanelOpens()
	{
		TestHost.Server.ToString();
		TestHost.Start("Login").Run("click " + Ui + "StartPanel/ActivateBetaKey", "type " + Ui + "BetaKeyPanel/Email bob@example.org", "type " + Ui + "BetaKeyPanel/BetaKey ABCD-1234", "click " + Ui + "BetaKeyPanel/Activate");
		Assert.NotNull(GameObject.Find(Ui + "ErrorPanel"));
		Assert.Null(GameObject.Find(Ui + "SetupDetailsPanel"));
		Assert.Equal("Beta key unavailable.", GameObject.Find(Ui + "ErrorPanel/Message").GetComponent<UILabel>().text);
	}

	/// <summary>
	/// The rows are checked against the label text exactly, including the leading space and line
	/// break. The last row passes every length and match check of the rows above it, so the label
	/// shows the comma-separated refusal instead.
	/// </summary>
	[Theory]
	[InlineData("", "secret", "secret", "Empty fields.")]
	[InlineData("bob", "secret", "secret", " Username must be longer \n  than 5 characters!")]
	[InlineData("bobby", "abc", "abc", "Password must be longer than 5 characters!")]
	[InlineData("bobby", "secret", "secreT", "Passwords do not match.")]
	[InlineData("bobby", "secret", "secret", "failedregistry,betakeyrefused")]
	public void SetupDetailsShowTheirMessage(string user, string password, string verify, string message)
	{
		TestHost.Server.ToString();
		const string setup = Ui + "SetupDetailsPanel/";
		// The setup panel is activated directly, which skips the beta key step.
		TestHost.Start("Login").Run("activate " + setup, "type " + setup + "Username " + user, "type " + setup + "Password " + password, "type " + setup + "VerifyPassword " + verify, "click " + setup + "Accept");
		Assert.Equal(message, GameObject.Find(Ui + "ErrorPanel/Message").GetComponent<UILabel>().text);
	}
}

public class WebLoginRegistrationTests
{
	[Fact]
	public void RegistersLogsInShowsTheSessionAndLogsOut()
	{
		TestHost.Server.ToString();
		Host.Session session = TestHost.Start("LoginRegistration");
		// The fields by index are username, password, verify password and email.
		session.Run("gui Register?", "field 0 dave", "field 1 hunter22", "field 2 hunter22", "field 3 dave@example.org", "gui Register");
		Assert.True(Web.Drew("box: Successfully registered, verify your account using the email account provided."));
		session.Run("gui Login", "field 0 dave", "field 1 hunter22", "gui Login");
		Assert.True(Web.Drew("label: Username: dave"));
		// The expected token is read back from the static field, so whatever token the login
		// stored must be the one drawn.
		Assert.True(Web.Drew("label: Session Key: " + LoginRegistration.SESSIONTOKEN));
		session.Run("gui Log out");
		Assert.True(Web.Drew("box: Login Screen") && LoginRegistration.SESSIONTOKEN == null);
	}

	[Theory]
	[InlineData("erin", "wrong", "box: Username or Password are incorrect")]
	[InlineData("nobody", "secret1", "box: User does not exist! If you have recently registered, check that you have verified the username by clicking the link in your email")]
	public void AFailedLoginShowsItsResult(string user, string password, string result)
	{
		TestHost.Server.ToString();
		// Registers erin directly, so the first row is a wrong password for an existing user. Any
		// reply, including one for a repeat registration, is ignored.
		TestHost.Post("register.php", "username", "erin", "password", "secret1");
		TestHost.Start("LoginRegistration").Run("field 0 " + user, "field 1 " + password, "gui Login");
		Assert.True(Web.Drew(result));
	}

	[Fact]
	public void ConnectPingsAgainOnceTheServerAnswers()
	{
		Host.Session session = null;
		Web.ServerDown(() => session = TestHost.Start("LoginRegistration"));
		Assert.True(Web.Drew("box: Not connected"));
		session.Run("gui Connect?");
		Assert.True(Web.Drew("box: Login Screen"));
	}

	[Fact]
	public void ALoginThatGetsNoAnswerFailsInsteadOfHanging()
	{
		TestHost.Server.ToString();
		Host.Session session = TestHost.Start("LoginRegistration");
		// The login goes out while the server is unreachable and must end with a failure message.
		Web.ServerDown(() => session.Run("field 0 dave", "field 1 hunter22", "gui Login"));
		Assert.True(Web.Drew("box: Login failed for some reason, try again."));
	}

	[Fact]
	public void ACheckWithoutNetworkShowsNotConnected()
	{
		TestHost.Server.ToString();
		Host.Session session = null;
		// With no server address at all, the initial check must still fall back to "Not
		// connected".
		Environment.SetEnvironmentVariable("GAME_SERVER", null);
		try { session = TestHost.Start("LoginRegistration"); } finally { Environment.SetEnvironmentVariable("GAME_SERVER", TestHost.Server); }
		Assert.True(Web.Drew("box: Not connected"));
		session.Run("gui Connect?");
		Assert.True(Web.Drew("box: Login Screen"));
	}
}

public class WebDatabaseUserCreationTests
{
	[Fact]
	public void CreatesTheUserWithTheTypedEmail()
	{
		TestHost.Server.ToString();
		TestHost.Start("DatabaseUserCreation").Run("gui Debug Panel", "field 0 carol", "field 1 carol@example.org", "field 2 pass123", "field 3 pass123", "gui Create User");
		Assert.True(Web.Drew("label: Connected to website OK"));
		Assert.True(Web.Drew("label: Attempting to register as username carol email: carol@example.org"));
		Assert.True(Web.Drew("label: WWW Ok: successfull"));
		Assert.StartsWith("successful,", TestHost.Post("login.php", "username", "carol", "password", "pass123"));
	}
}

public class WebBetaSignUpTests
{
	[Fact]
	public void AnEmailIsSignedUpOnce()
	{
		TestHost.Server.ToString();
		string printed = TestHost.Printed(() => TestHost.Start("BetaSignUpScreen").Run("field 0 eve@example.org", "gui Sign up to Beta", "gui Sign up to Beta"));
		// The first click signs the email up; the second, with the same email, is refused. The
		// pattern accepts both \n and \r\n line endings.
		Assert.Matches(@"^successful\r?\nfailedsignup,alreadysignedup\r?\n$", printed);
	}
}

public class WebBetaItemTests
{
	[Fact]
	public void AddsChangesAndDeletesAUsersItems()
	{
		Host.Session session = Web.LoggedIn("BetaItemScreen", "frank");
		// The fields are user, item number and amount.
		session.Run("field 0 frank", "field 1 3", "field 2 12", "gui Add Item");
		Assert.True(Web.Drew("box: SMALLSPEED") && Web.Drew("label: Amount: 12"));
		session.Run("gui Add");
		// Add and Remove change the amount by one: 12 becomes 13, then 12 again.
		Assert.True(Web.Drew("label: Amount: 13"));
		session.Run("gui Remove");
		Assert.True(Web.Drew("label: Amount: 12"));
		// A second item is added, then the second "X" button is clicked; only the first item
		// should still be drawn.
		session.Run("field 1 5", "field 2 4", "gui Add Item", "gui X#2");
		Assert.True(Web.Drew("box: SMALLSPEED"));
		Assert.False(Web.Drew("box: LARGEHEALTH"));
	}
}

public class WebBetaMonsterTests
{
	/// <summary>USER logs in, opens the add box, types STATS into its fields and adds the monster.</summary>
	static Host.Session AddedMonster(string user, params string[] stats)
	{
		Host.Session session = Web.LoggedIn("BetaMonsterScreen", user);
		session.Run("field 0 " + user, "gui Show/Hide");
		// Stats fill fields 1 onward in order, so with twelve stats the last one lands in field
		// 12.
		for (int i = 0; i < stats.Length; i++) session.Run("field " + (i + 1) + " " + stats[i]);
		session.Run("gui Add New Monster");
		return session;
	}

	[Fact]
	public void AddsEditsAndDeletesAUsersMonster()
	{
		Host.Session session = AddedMonster("gina", "fireranger", "30", "25", "5", "6", "7", "8", "9", "2", "10", "150", "0");
		Assert.True(Web.Drew("label: Type: FIRERANGER"));
		session.Run("gui Edit", "field 1 watercolossus", "gui Update Stats");
		Assert.True(Web.Drew("label: Type: WATERCOLOSSUS"));
		session.Run("gui X");
		Assert.False(Web.Drew("label: Type: WATERCOLOSSUS"));
	}

	[Theory]
	[InlineData("dragon", "30", "box: Failed due to incorrect monster type")]
	[InlineData("fireranger", "", "box: No messages, add monster stats first then attempt to add")]
	public void AWrongTypeOrAnEmptyNumberAddsNothing(string type, string maxHealth, string message)
	{
		// "Get Data" refetches the list, so no "Type:" label means nothing was stored.
		Web.LoggedIn("BetaMonsterScreen", "hank").Run("field 0 hank", "gui Show/Hide", "field 1 " + type, "field 2 " + maxHealth, "gui Add New Monster", "gui Get Data");
		Assert.True(Web.Drew(message));
		Assert.DoesNotContain(GUI.LastFrame, line => line.StartsWith("label: Type:"));
	}

	[Fact]
	public void TheHiddenAddBoxKeepsTheLayoutGroupsBalanced()
	{
		TestHost.Server.ToString();
		// Over two frames with the add box hidden, no "GUI Error" may be printed.
		Assert.DoesNotContain("GUI Error", TestHost.Printed(() => TestHost.Start("BetaMonsterScreen").Run("frames 2")));
	}

	[Fact]
	public void ADeadMonsterStaysDeadThroughEditAndUpdate()
	{
		Host.Session session = AddedMonster("ivan", "fireranger", "30", "0", "5", "6", "7", "8", "9", "2", "10", "150", "1");
		session.Run("gui Edit");
		// Field 12 was given 1, so Edit must show it as True. An update followed by another Edit
		// must keep that value.
		Assert.True(Web.Drew("field 12: True"));
		session.Run("gui Update Stats", "gui Edit");
		Assert.True(Web.Drew("field 12: True"));
	}
}

public class WebAnalyticsTests
{
	[Fact]
	public void LogPostsTheMessageWithTheIdItWasGiven()
	{
		TestHost.Server.ToString();
		string printed = TestHost.Printed(() => TestHost.Start("Analytics").Run("call Analytics.Log battle started"));
		Assert.Matches(@"^\d+\r?\nsuccessful\r?\n$", printed);
	}
}
