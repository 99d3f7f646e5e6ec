/*
 * Drives the Login scene through the test host's scripted commands, then checks which level is
 * loaded, the user name the database manager keeps, and which panels GameObject.Find can reach.
 * LogIn first registers an account with the fixed password secret1, then opens the Login scene and
 * fills in the login panel. Any password other than secret1 therefore leads to the failure path.
 */
using UnityEngine;
using Xunit;

public class LoginTests
{
	const string Ui = "UI Root (2D)/Camera/Anchor/";

	/// <summary>USER registered with the password secret1, then the Login scene's login with PASSWORD, as README does it.</summary>
	public static Host.Session LogIn(string user, string password)
	{
		TestHost.Server.ToString();
		TestHost.Post("register.php", "username", user, "password", "secret1", "email", user + "@example.org");
		Host.Session session = TestHost.Start("Login");
		// StartPanel/Login has to be clicked first, because the panel test below shows LoginPanel
		// cannot be found until then, and both typed fields live on it.
		session.Run("click " + Ui + "StartPanel/Login", "type " + Ui + "LoginPanel/Username " + user, "type " + Ui + "LoginPanel/Password " + password, "click " + Ui + "LoginPanel/Login");
		return session;
	}

	[Fact]
	public void AUserThatExistsLogsIn()
	{
		LogIn("alice", "secret1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal("alice", DatabaseManager.USERNAME);
	}

	[Fact]
	public void AWrongPasswordShowsPasswordFailedUntilContinue()
	{
		Host.Session session = LogIn("alice", "wrong");
		Assert.Equal("Login", Application.loadedLevelName);
		Assert.Equal("Password failed.", GameObject.Find(Ui + "ErrorPanel/Message").GetComponent<UILabel>().text);
		session.Run("click " + Ui + "ErrorPanel/Continue");
		Assert.Null(GameObject.Find(Ui + "ErrorPanel"));
	}

	[Fact]
	public void TheStartPanelsLoginAndCancelSwitchPanels()
	{
		Host.Session session = TestHost.Start("Login");
		session.Run("click " + Ui + "StartPanel/Login");
		Assert.Null(GameObject.Find(Ui + "StartPanel"));
		Assert.NotNull(GameObject.Find(Ui + "LoginPanel"));
		session.Run("click " + Ui + "LoginPanel/Cancel");
		Assert.NotNull(GameObject.Find(Ui + "StartPanel"));
		Assert.Null(GameObject.Find(Ui + "LoginPanel"));
	}
}
