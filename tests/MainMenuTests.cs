/*
 * Checks the MainMenu scene's panel switching, slide animations, scene-changing buttons and avatar
 * display by running host commands and then reading the scene graph. A panel counts as shown only
 * when GameObject.Find reaches it. Animations are checked through the played list and current clip
 * that each Animation records. Tests that touch PlayGamePanel first click Play and wait 1.1
 * seconds so the slides can finish. The avatar tests write PlayerPrefs and PlayerPrefsX, then load
 * the scene again so the menu reads the new values.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests
{
	const string Ui = "UI Root (2D)/Camera/Anchor/";

	static Animation Anim(string path)
	{
		return GameObject.Find(Ui + path).GetComponent<Animation>();
	}

	[Fact]
	public void MainMenuGUIKeepsOnePanelOnScreen()
	{
		Host.Session session = TestHost.Start("MainMenu");
		session.Run("click " + Ui + "MainMenuPanel/Campaign");
		Assert.NotNull(GameObject.Find(Ui + "CampaignPanel"));
		Assert.Null(GameObject.Find(Ui + "MainMenuPanel"));
		session.Run("click " + Ui + "CampaignPanel/Back", "click " + Ui + "MainMenuPanel/Versus");
		Assert.NotNull(GameObject.Find(Ui + "VersusPanel"));
		Assert.Null(GameObject.Find(Ui + "CampaignPanel"));
		session.Run("click " + Ui + "VersusPanel/Back");
		Assert.NotNull(GameObject.Find(Ui + "MainMenuPanel"));
		Assert.Null(GameObject.Find(Ui + "VersusPanel"));
	}

	[Fact]
	public void SelectPanelSlidesTheMainPanelAwayAndThePlayGamePanelInUnderItsTitle()
	{
		Host.Session session = TestHost.Start("MainMenu");
		// After the 1.1 second wait, MainMenuPanel is expected off screen at (2000, 2000, 0), and
		// PlayGamePanel with its OfflinePanel is expected at the origin.
		session.Run("click " + Ui + "MainMenuPanel/Play", "wait 1.1");
		Assert.Equal(new Vector3(2000, 2000, 0), GameObject.Find(Ui + "MainMenuPanel").transform.localPosition);
		Assert.Equal(Vector3.zero, GameObject.Find(Ui + "PlayGamePanel").transform.localPosition);
		Assert.Equal(Vector3.zero, GameObject.Find(Ui + "PlayGamePanel/OfflinePanel").transform.position);
		Assert.Equal("PlayGamePanel", GameObject.Find(Ui + "TopPanel/Title").GetComponent<UILabel>().text);
		Assert.Equal(new[] { "MainMenuPanelSlideOff", "MainMenuPanelSlideOn" }, Anim("MainMenuPanel/MainMenu").played);
		Assert.Equal(new[] { "PlaySlideOff", "PlaySlideOn" }, Anim("MainMenuPanel/Play").played);
	}

	[Fact]
	public void ThePlayButtonsSlideTheirPanelsInTurnAndThePanelLeavesWithoutItsBackground()
	{
		Host.Session session = TestHost.Start("MainMenu");
		session.Run("click " + Ui + "MainMenuPanel/Play", "wait 1.1", "click " + Ui + "PlayGamePanel/PlayOffline", "click " + Ui + "PlayGamePanel/PlayOnline");
		// Clicking PlayOffline and then PlayOnline slides the offline panel on and back off, and
		// only then slides the online panel on. The PlayGame header slides on and off once.
		Assert.Equal(new[] { "OfflinePanelSlideOn", "OfflinePanelSlideOff" }, Anim("PlayGamePanel/OfflinePanel").played);
		Assert.Equal(new[] { "OnlinePanelSlideOn" }, Anim("PlayGamePanel/OnlinePanel").played);
		Assert.Equal("PlayOfflineSlideOn", Anim("PlayGamePanel/PlayOffline").current);
		Assert.Equal("PlayOnlineSlideOff", Anim("PlayGamePanel/PlayOnline").current);
		Assert.Equal(new[] { "PlayGamePanelSlideOn", "PlayGamePanelSlideOff" }, Anim("PlayGamePanel/PlayGame").played);
		session.Run("click " + Ui + "PlayGamePanel/Back", "wait 1.1");
		// Back appends a third clip to the header's played history rather than clearing it. After
		// the wait, the main panel is back at the origin and the title is restored.
		Assert.Equal(new[] { "PlayGamePanelSlideOn", "PlayGamePanelSlideOff", "PlayGamePanelSlideOn" }, Anim("PlayGamePanel/PlayGame").played);
		Assert.Equal(Vector3.zero, GameObject.Find(Ui + "MainMenuPanel").transform.localPosition);
		Assert.Equal("MainMenuPanel", GameObject.Find(Ui + "TopPanel/Title").GetComponent<UILabel>().text);
	}

	[Theory]
	[InlineData("MainMenu", Ui + "PlayGamePanel/OnlinePanel/Lobby", "LobbyTroll2")]
	[InlineData("MainMenu", Ui + "PlayGamePanel/OnlinePanel/LAN", "ConnectionLAN")]
	[InlineData("MainMenu", Ui + "MainMenuPanel/Button_AvatarSlider|" + Ui + "MainMenuPanel/EditAvatar", "AvatarCustomization")]
	[InlineData("MainMenu", Ui + "MainMenuPanel/SandBox", "SandBoxMode")]
	[InlineData("MainMenu", Ui + "MainMenuPanel/Campaign|" + Ui + "CampaignPanel/Level1", "BattleModeNGUI")]
	[InlineData("LobbyTroll2", Ui + "Back", "MainMenu")]
	[InlineData("Connection", Ui + "Back", "MainMenu")]
	[InlineData("BattleMenus", Ui + "PausePanel/MainMenu", "MainMenu")]
	[InlineData("ConnectionLAN", Ui + "Panel/Back", "Connection")]
	public void AButtonOpensItsScene(string scene, string clicks, string level)
	{
		Host.Session session = TestHost.Start(scene);
		// Clicks are separated by '|' so that one case can open a slider and then click the button
		// it reveals. Each path runs as its own command, in order.
		foreach (string path in clicks.Split('|')) session.Run("click " + path);
		Assert.Equal(level, Application.loadedLevelName);
	}

	[Fact]
	public void ExitEndsTheProgram()
	{
		Host.Session session = TestHost.Start("MainMenu");
		// A false result from Execute for the Exit click is what this test takes as the program
		// ending.
		Assert.False(session.Execute("click " + Ui + "MainMenuPanel/Exit"));
	}

	[Fact]
	public void OnlyTheSelectedPlayButtonKeepsTheEnabledColour()
	{
		Host.Session session = TestHost.Start("MainMenu");
		const string P = Ui + "PlayGamePanel/";
		// PlayOffline is selected last. Hovering over each button and then over nothing must leave
		// only that button white and the other one at the 0.71 grey.
		session.Run("click " + Ui + "MainMenuPanel/Play", "wait 1.1", "click " + P + "PlayOnline", "click " + P + "PlayOffline", "hover " + P + "PlayOnline", "hover " + P + "PlayOffline", "hover");
		Assert.Equal(Color.white.ToString(), GameObject.Find(P + "PlayOffline").GetComponent<UISprite>().color.ToString());
		Assert.Equal(new Color(0.71f, 0.71f, 0.71f, 1f).ToString(), GameObject.Find(P + "PlayOnline").GetComponent<UISprite>().color.ToString());
	}

	[Fact]
	public void TheAvatarSliderPlaysTheAvatarButtonsAnimations()
	{
		TestHost.Start("MainMenu").Run("click " + Ui + "MainMenuPanel/Button_AvatarSlider");
		// Each of the slider's other buttons must have played exactly one clip, named after the
		// button itself.
		foreach (GameObject button in GameObject.Find(Ui + "MainMenuPanel/Button_AvatarSlider").GetComponent<UIEditAvatar>().theOtherButtons)
			Assert.Equal(new[] { button.name }, button.animation.played);
	}

	[Fact]
	public void WithNothingSavedTheMenuShowsTheDefaultAvatar()
	{
		TestHost.Start("MainMenu");
		Assert.NotNull(GameObject.Find("/Avatar0(Clone)/hair-1"));
	}

	[Fact]
	public void TheSavedAvatarIsShownWithItsPartsAndMaterialsAfterAnotherGenderWasShown()
	{
		Host.Session session = TestHost.Start("Login");
		// These values are written while Login is open and take effect on the next scene load.
		// With femaleormale set to 1 the female model appears: its hair-1 is absent and its hair-2
		// carries returningMaterial(1, 0, 12).
		PlayerPrefsX.SetIntArray("avatar", 1, 0, 1, 0, 0, 0);
		PlayerPrefsX.SetIntArray("materials", 3, 2, 0, 0, 5, 4);
		PlayerPrefs.SetInt("femaleormale", 1);
		session.Run("scene MainMenu");
		Assert.Null(GameObject.Find("/AvatarFemale(Clone)/hair-1"));
		Assert.Equal(new TexturesMaterials().returningMaterial(1, 0, 12).name, GameObject.Find("/AvatarFemale(Clone)/hair-2").renderer.material.name);
		// Setting 0 and loading again swaps in Avatar0, whose eyes and pants are checked against
		// their own returningMaterial triples built from the same saved arrays.
		PlayerPrefs.SetInt("femaleormale", 0);
		session.Run("scene MainMenu");
		Assert.Equal(new TexturesMaterials().returningMaterial(0, 5, 4).name, GameObject.Find("/Avatar0(Clone)/eyes").renderer.material.name);
		Assert.Equal(new TexturesMaterials().returningMaterial(0, 2, 9).name, GameObject.Find("/Avatar0(Clone)/pants-2").renderer.material.name);
	}

	[Fact]
	public void BesideTheShownAvatarTheMenuOffersEditAvatarAndHidesNewAvatar()
	{
		TestHost.Start("MainMenu");
		Assert.NotNull(GameObject.Find("/Avatar0(Clone)"));
		Assert.Null(GameObject.Find(Ui + "MainMenuPanel/NewAvatar"));
		Assert.NotNull(GameObject.Find(Ui + "MainMenuPanel/EditAvatar"));
		Assert.NotNull(GameObject.Find(Ui + "MainMenuPanel/Button_AvatarSlider"));
	}
}
