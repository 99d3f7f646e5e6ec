/*
 * Drives the avatar scene with session commands that click NGUI buttons by path or move the colour
 * slider. It then checks what GameObject.Find returns, material and sprite names, the slider
 * value, AvatarCustomization statics and PlayerPrefsX arrays. Start(false) imitates a restart by
 * reloading PlayerPrefs and opening a session directly.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class AvatarTests
{
	/// <summary>
	/// Click prefixes for the panels under AnchorC, AnchorTR and AnchorB; a test appends the button
	/// name, as in C + "MaleButton", and Slide takes the value as text, as in Slide + "0.95".
	/// </summary>
	const string C = "click /UI Root (2D)/AnchorC/Panel/", TR = "click /UI Root (2D)/AnchorTR/Panel/", B = "click /UI Root (2D)/AnchorB/Panel/";
	const string Slide = "slide /UI Root (2D)/AnchorTR/Panel/ColorSlider ";

	// A start of the program: the avatar statics are as a fresh process has them.
	static Host.Session Start(bool freshPrefs = true)
	{
		AvatarCustomization.malecreated = AvatarCustomization.femalecreated = false;
		if (freshPrefs) return TestHost.Start("AvatarCustomization");
		PlayerPrefs.Reload();
		return new Host.Session("AvatarCustomization", new StringWriter());
	}

	static bool Shown(string path)
	{
		// Unity's GameObject.Find returns active objects only, so a hidden part or button counts
		// as not shown.
		return GameObject.Find(path) != null;
	}

	static string Material(string part)
	{
		return GameObject.Find(part).renderer.material.name;
	}

	static float SliderValue()
	{
		return AvatarCustomization.slider.GetComponent<UISlider>().sliderValue;
	}

	[Fact]
	public void AGenderButtonCreatesTheAvatarAndShowsTheEditButtonsAndAgainRemovesIt()
	{
		Host.Session session = Start();
		// FemaleButton builds Avatar1(Clone), as MaleButton builds Avatar0(Clone) in the other
		// tests.
		session.Run(C + "FemaleButton");
		Assert.True(Shown("/Avatar1(Clone)/hair-1") && Shown("/Avatar1(Clone)/eyes") && !Shown("/Avatar1(Clone)/hair-2"));
		Assert.False(Shown("/UI Root (2D)/AnchorC/Panel/MaleButton") || Shown("/UI Root (2D)/AnchorC/Panel/FemaleButton"));
		Assert.True(AvatarCustomization.styleButton.activeSelf && AvatarCustomization.featuresButton.activeSelf && AvatarCustomization.backButton0.activeSelf && AvatarCustomization.saveButton.activeSelf);
		// The button hides itself; shown again, a second press removes the avatar.
		AvatarCustomization.femaleButton.SetActive(true);
		session.Run(C + "FemaleButton");
		Assert.False(Shown("Avatar1(Clone)") || AvatarCustomization.femalecreated);
	}

	[Fact]
	public void PartButtonsSwitchTheVariantAndSetTheSliderToThePartsColour()
	{
		Host.Session session = Start();
		// The first Hair press shows hair-2 and the slide recolours it; Face then shows face-2 and
		// makes 4 the current part.
		session.Run(C + "MaleButton", TR + "FeaturesButton", TR + "HairButton", Slide + "0.95", TR + "FaceButton");
		Assert.True(Shown("/Avatar0(Clone)/hair-2") && Shown("/Avatar0(Clone)/face-2") && !Shown("/Avatar0(Clone)/hair-1"));
		Assert.Equal(4, AvatarCustomization.current_part);
		Assert.Equal(0.2f, SliderValue());
		// A second Hair press goes back to hair-1, and the slider now shows the hair colour chosen
		// by the earlier slide rather than the face's.
		session.Run(TR + "HairButton");
		Assert.True(Shown("/Avatar0(Clone)/hair-1"));
		Assert.Equal(0.99f, SliderValue());
		// Back leaves the features level; under Style, Shoes shows shoes-2 and sets the current
		// part to 3.
		session.Run(B + "BackButton0", TR + "StyleButton", TR + "ShoesButton");
		Assert.True(Shown("/Avatar0(Clone)/shoes-2") && Shown("/UI Root (2D)/AnchorTR/Panel/BottomButton"));
		Assert.Equal(3, AvatarCustomization.current_part);
	}

	[Fact]
	public void TheSliderRecoloursTheCurrentPartAndShowsItsSwatch()
	{
		Host.Session session = Start();
		// With no part button pressed after Style, the slider recolours the top: 0.5 gives
		// material 4 and the matching swatch sprite.
		session.Run(C + "MaleButton", TR + "StyleButton", Slide + "0.5");
		Assert.Equal(4, AvatarCustomization.current_material_top);
		Assert.Equal("Avatar Customization/avatar_yellowStripes", Material("/Avatar0(Clone)/top-1"));
		Assert.Equal("yellowStripesM", GameObject.Find("/UI Root (2D)/AnchorTR/Panel/ImageColor").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void ASavedAvatarLoadsAfterARestart()
	{
		Host.Session session = Start();
		session.Run(C + "FemaleButton", TR + "FeaturesButton", TR + "HairButton", Slide + "0.95", B + "SaveButton");
		// Start(false) keeps what SaveButton stored, so Load can rebuild the female avatar with
		// hair-2 and its material in a fresh scene.
		session = Start(false);
		session.Run(B + "LoadButton");
		Assert.True(Shown("/Avatar1(Clone)/hair-2") && !Shown("/Avatar1(Clone)/hair-1") && !Shown("Avatar0(Clone)"));
		Assert.Equal("Avatar Customization/avatar_red", Material("/Avatar1(Clone)/hair-2"));
		Assert.True(AvatarCustomization.styleButton.activeSelf && !AvatarCustomization.maleButton.activeSelf);
	}

	[Fact]
	public void LoadWithNothingSavedGivesTheStartingAvatar()
	{
		Host.Session session = Start();
		// The hair picked before Load is dropped: with nothing saved, Load gives back hair-1 and
		// hair material 1.
		session.Run(C + "MaleButton", TR + "FeaturesButton", TR + "HairButton", B + "LoadButton");
		Assert.True(Shown("/Avatar0(Clone)/hair-1"));
		Assert.Equal(1, AvatarCustomization.current_material_hair);
	}

	[Fact]
	public void BackGoesUpOneLevelAndFromTheTopToTheMainMenuWithDefaultsStored()
	{
		Host.Session session = Start();
		// From inside Hair, Back goes to the top edit level, where Style is shown and the Hair
		// button and slider are hidden.
		session.Run(C + "MaleButton", TR + "FeaturesButton", TR + "HairButton", B + "BackButton0");
		Assert.True(AvatarCustomization.styleButton.activeSelf && !AvatarCustomization.hairButton.activeSelf && !AvatarCustomization.slider.activeSelf);
		session.Run(B + "BackButton0");
		Assert.True(AvatarCustomization.maleButton.activeSelf && !AvatarCustomization.saveButton.activeSelf && !Shown("Avatar0(Clone)"));
		// A new avatar starts from the first variants, not the removed one's picks.
		Assert.Equal(0, AvatarCustomization.current_hair);
		// From the gender choice, Back loads MainMenu and stores six variant indexes of 0 and six
		// material indexes of 1.
		session.Run(B + "BackButton0");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(new int[] { 0, 0, 0, 0, 0, 0 }, PlayerPrefsX.GetIntArray("avatar"));
		Assert.Equal(new int[] { 1, 1, 1, 1, 1, 1 }, PlayerPrefsX.GetIntArray("materials"));
	}

	[Fact]
	public void PlayerPrefsXArraysSurviveASaveAndARead()
	{
		Start();
		PlayerPrefsX.SetIntArray("i", 3, -1, 0);
		PlayerPrefsX.SetFloatArray("f", 0.5f, -2.25f);
		PlayerPrefsX.SetBoolArray("b", true, false);
		PlayerPrefsX.SetStringArray("s", "a b", "", "c");
		// Storing an empty array is refused, yet reading that key later gives an empty array
		// rather than null.
		Assert.False(PlayerPrefsX.SetIntArray("e"));
		PlayerPrefs.Reload();
		Assert.Equal(new int[] { 3, -1, 0 }, PlayerPrefsX.GetIntArray("i"));
		Assert.Equal(new float[] { 0.5f, -2.25f }, PlayerPrefsX.GetFloatArray("f"));
		Assert.Equal(new bool[] { true, false }, PlayerPrefsX.GetBoolArray("b"));
		Assert.Equal(new string[] { "a b", "", "c" }, PlayerPrefsX.GetStringArray("s"));
		Assert.Empty(PlayerPrefsX.GetIntArray("e"));
	}
}
