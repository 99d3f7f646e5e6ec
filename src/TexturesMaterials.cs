/*
 * Turns an avatar choice, given as three integers for gender, body part and texture option, into
 * either a short miniature name or a Material loaded from the Resources folder under "Avatar
 * Customization/". Both lookups are nested switch statements keyed on the same triple, so one
 * choice indexes both tables, but nothing links them: a new option needs matching cases in both
 * methods, or one lookup falls back while the other does not. Neither method keeps anything
 * between calls. Each starts from a fallback value and replaces it only when gender, part and
 * texture all hit a case. Parts 0 to 3 accept textures 0 to 17, and parts 4 and 5 accept 0 to 8.
 */
using UnityEngine;

/// <summary>
/// The class has no base class, so it is created with new rather than attached as a component, and
/// both lookups work purely from their arguments.
/// </summary>
public class TexturesMaterials  {
	GameObject holder;
	AvatarCustomization script;
	/// <summary>
	/// Returns the miniature name for a choice. Gender picks one of two tables (0 or 1), part picks
	/// a row and texture picks an entry in it. A part outside 0 to 5, a texture past the row's end,
	/// or a gender other than 0 or 1 falls through every switch and returns the fallback. Example:
	/// (0, 1, 9) gives "grayM", while (0, 4, 9) gives "greenM" because part 4 stops at texture 8.
	/// </summary>
	public string returningMiniature(int gender, int part, int texture) {
		// Fallback returned when no case matches. Because cases also return this same string, for
		// example (0, 1, 10), a caller cannot tell a miss from a real choice by the result alone.
		string tempMaterial = "greenM";
		// Gender 0 takes the first table, and only the exact value 1 reaches the second, whereas
		// returningMaterial sends every non-zero gender to its second table.
		if (gender == 0)
		//MALE
		{
			// Part selects which slot's options to look up; a part outside 0 to 5 matches no case
			// here and leaves the fallback.
			switch (part)
			{
				// Part 0 for gender 0. Textures 12 to 17 give the same names as textures 3 to 8
				// (texture t matches t minus 9), so, for example, 14 and 5 both give "darkgreenM".
				case 0:
				switch (texture)
				{
					// Texture 0 and texture 9 both give "yellowM" in this row, so the name alone
					// does not identify which option was chosen.
					case 0:
					tempMaterial ="yellowM";
					break;
					case 1:
					tempMaterial ="hair-1_brownM";
					break;
					case 2:
					tempMaterial ="orangeM";
					break;
					case 3:
					tempMaterial ="blackM";
					break;
					case 4:
					tempMaterial ="darkblueM";
					break;
					case 5:
					tempMaterial ="darkgreenM";
					break;
					case 6:
					tempMaterial ="hair-1_redM";
					break;
					case 7:
					tempMaterial ="purpleM";
					break;
					case 8:
					tempMaterial ="redM";
					break;
					case 9:
					tempMaterial ="yellowM";
					break;
					case 10:
					tempMaterial ="hair-1_brown";
					break;
					case 11:
					tempMaterial ="orangeM";
					break;
					// Start of the repeated block: 12 to 17 mirror 3 to 8 entry for entry, so a
					// change to one block that is not made in the other makes the two indexes
					// diverge.
					case 12:
					tempMaterial ="blackM";
					break;
					case 13:
					tempMaterial ="darkblueM";
					break;
					case 14:
					tempMaterial ="darkgreenM";
					break;
					case 15:
					tempMaterial ="hair-1_redM";
					break;
					case 16:
					tempMaterial ="purpleM";
					break;
					case 17:
					tempMaterial ="redM";
					break;
				
				}
				break;
				// Part 1 for gender 0. Textures 0 to 2 and 9 to 11 vary from part to part, while 3
				// to 8 and 12 to 17 hold the same six names, greyM through orangeM, that parts 2
				// and 3 also use.
				case 1:
				switch (texture)
				{
					case 0:
					tempMaterial ="blueM";
					break;
					case 1:
					tempMaterial ="pinkM";
					break;
					case 2:
					tempMaterial ="yellowM";
					break;
					case 3:
					tempMaterial ="greyM";
					break;
					case 4:
					tempMaterial ="yellowStripesM";
					break;
					case 5:
					tempMaterial ="pinkM";
					break;
					case 6:
					tempMaterial ="blueM";
					break;
					case 7:
					tempMaterial ="whiteM";
					break;
					case 8:
					tempMaterial ="orangeM";
					break;
					case 9:
					tempMaterial ="grayM";
					break;
					case 10:
					tempMaterial ="greenM";
					break;
					case 11:
					tempMaterial ="orangeM";
					break;
					case 12:
					tempMaterial ="greyM";
					break;
					case 13:
					tempMaterial ="yellowStripesM";
					break;
					case 14:
					tempMaterial ="pinkM";
					break;
					case 15:
					tempMaterial ="blueM";
					break;
					case 16:
					tempMaterial ="whiteM";
					break;
					case 17:
					tempMaterial ="orangeM";
					break;
				}
				break;
				// Part 2 for gender 0, laid out like part 1. A texture beyond 17, such as 18,
				// matches nothing, and the method returns "greenM".
				case 2:
				switch(texture)
				{
					case 0:
					tempMaterial ="softblueM";
					break;
					case 1:
					tempMaterial ="blackM";
					break;
					case 2:
					tempMaterial ="darkgreenM";
					break;
					case 3:
					tempMaterial ="greyM";
					break;
					case 4:
					tempMaterial ="yellowStripesM";
					break;
					case 5:
					tempMaterial ="pinkM";
					break;
					case 6:
					tempMaterial ="blueM";
					break;
					case 7:
					tempMaterial ="whiteM";
					break;
					case 8:
					tempMaterial ="orangeM";
					break;
					case 9:
					tempMaterial ="darkblueM";
					break;
					case 10:
					tempMaterial ="pants-2_blueM";
					break;
					case 11:
					tempMaterial ="purpleM";
					break;
					case 12:
					tempMaterial ="greyM";
					break;
					case 13:
					tempMaterial ="yellowStripesM";
					break;
					case 14:
					tempMaterial ="pinkM";
					break;
					case 15:
					tempMaterial ="blueM";
					break;
					case 16:
					tempMaterial ="whiteM";
					break;
					case 17:
					tempMaterial ="orangeM";
					break;
				}
				break;
				// Part 3 for gender 0: the six shared names sit at 3 to 8 and again at 12 to 17,
				// as in parts 1 and 2.
				case 3:
				switch(texture)
				{
					case 0:
					tempMaterial ="blackM";
					break;
					case 1:
					tempMaterial ="greenM";
					break;
					case 2:
					tempMaterial ="redM";
					break;
					case 3:
					tempMaterial ="greyM";
					break;
					case 4:
					tempMaterial ="yellowStripesM";
					break;
					case 5:
					tempMaterial ="pinkM";
					break;
					case 6:
					tempMaterial ="blueM";
					break;
					case 7:
					tempMaterial ="whiteM";
					break;
					case 8:
					tempMaterial ="orangeM";
					break;
					case 9:
					tempMaterial ="hair-1_brownM";
					break;
					case 10:
					tempMaterial ="blackM";
					break;
					case 11:
					tempMaterial ="redM";
					break;
					case 12:
					tempMaterial ="greyM";
					break;
					case 13:
					tempMaterial ="yellowStripesM";
					break;
					case 14:
					tempMaterial ="pinkM";
					break;
					case 15:
					tempMaterial ="blueM";
					break;
					case 16:
					tempMaterial ="whiteM";
					break;
					case 17:
					tempMaterial ="orangeM";
					break;
				}
				break;
				// Part 4 defines only textures 0 to 8, so options 9 to 17 that parts 0 to 3 accept
				// fall back to "greenM" here. Textures 0, 2 and 3 all give "face-1M".
				case 4:
				switch(texture)
				{
					
					case 0:
					tempMaterial ="face-1M";
					break;
					case 1:
					tempMaterial ="face-2M";
					break;
					case 2:
					tempMaterial ="face-1M";
					break;
					case 3:
					tempMaterial ="face-1M";
					break;
					case 4:
					tempMaterial ="female_top-1_pinkM";
					break;
					case 5:
					tempMaterial ="eyes_brownM";
					break;
					case 6:
					tempMaterial ="hair-1_brownM";
					break;
					case 7:
					tempMaterial ="Beige";
					break;
					case 8:
					tempMaterial ="hair-1_brownM";
					break;			
				}
				break;
				// Part 5 also stops at texture 8. This row and the part 4 row are identical to the
				// gender 1 rows, so for these two parts the name does not depend on gender.
				case 5:
				switch(texture)
				{
					case 0:
					tempMaterial ="softblueM";
					break;
					case 1:
					tempMaterial ="eyes_brown";
					break;
					case 2:
					tempMaterial ="greenM";
					break;
					case 3:
					tempMaterial ="blackM";
					break;
					case 4:
					tempMaterial ="darkblueM";
					break;
					case 5:
					tempMaterial ="darkgreenM";
					break;
					case 6:
					tempMaterial ="pinkM";
					break;
					case 7:
					tempMaterial ="yellowM";
					break;
					case 8:
					tempMaterial ="purpleM";
					break;
				}
				break;
			}
		}else 
		//FEMALE
		if (gender ==1)
		{
			// Reached only when gender is exactly 1; any other value skips both tables. For
			// example, (2, 0, 1) returns "greenM" here, while returningMaterial(2, 0, 1) loads
			// female_hair-1_red.
			switch(part)
			{
				// Part 0 for gender 1. Textures 9 to 11 give names prefixed female_, and 12 to 17
				// repeat 3 to 8, so texture 15 and texture 6 both give "hair-1_redM", as does
				// texture 1.
				case 0:
					switch(texture)
					{
						case 0:
						tempMaterial ="hair-1_brownM";
						break;
						case 1:
						tempMaterial ="hair-1_redM";
						break;
						case 2:
						tempMaterial ="yellowM";
						break;
						case 3:
						tempMaterial ="blackM";
						break;
						case 4:
						tempMaterial ="darkblueM";
						break;
						case 5:
						tempMaterial ="darkgreenM";
						break;
						case 6:
						tempMaterial ="hair-1_redM";
						break;
						case 7:
						tempMaterial ="purpleM";
						break;
						case 8:
						tempMaterial ="redM";
						break;
						case 9:
						tempMaterial ="female_hair-2_cyanM";
						break;
						case 10:
						tempMaterial ="female_hair-2_darkM";
						break;
						case 11:
						tempMaterial ="female_hair-2_pinkM";
						break;
						case 12:
						tempMaterial ="blackM";
						break;
						case 13:
						tempMaterial ="darkblueM";
						break;
						case 14:
						tempMaterial ="darkgreenM";
						break;
						case 15:
						tempMaterial ="hair-1_redM";
						break;
						case 16:
						tempMaterial ="purpleM";
						break;
						case 17:
						tempMaterial ="redM";
						break;				
					}				
					break;
				// Part 1 for gender 1. Textures 1 and 9 both give "greenM", and textures 8, 10 and
				// 17 all give "orangeM", so several options share one miniature name.
				case 1:
					switch (texture)
					{
						case 0:
						tempMaterial ="female_top-1_blueM";
						break;
						case 1:
						tempMaterial ="greenM";
						break;
						case 2:
						tempMaterial ="female_top-1_pinkM";
						break;
						case 3:
						tempMaterial ="greyM";
						break;
						case 4:
						tempMaterial ="yellowStripesM";
						break;
						case 5:
						tempMaterial ="pinkM";
						break;
						case 6:
						tempMaterial ="blueM";
						break;
						case 7:
						tempMaterial ="whiteM";
						break;
						case 8:
						tempMaterial ="orangeM";
						break;
						case 9:
						tempMaterial ="greenM";
						break;
						case 10:
						tempMaterial ="orangeM";
						break;
						case 11:
						tempMaterial ="purpleM";
						break;
						case 12:
						tempMaterial ="greyM";
						break;
						case 13:
						tempMaterial ="yellowStripesM";
						break;
						case 14:
						tempMaterial ="pinkM";
						break;
						case 15:
						tempMaterial ="blueM";
						break;
						case 16:
						tempMaterial ="whiteM";
						break;
						case 17:
						tempMaterial ="orangeM";
						break;
					}
					break;
				// Part 2 for gender 1. Texture 9 is the only entry in this row with a female_
				// prefix; the rest are shared colour names.
				case 2:
					switch(texture)
					{
						case 0:
						tempMaterial ="softblueM";
						break;
						case 1:
						tempMaterial ="darkblueM";
						break;
						case 2:
						tempMaterial ="greenM";
						break;
						case 3:
						tempMaterial ="greyM";
						break;
						case 4:
						tempMaterial ="yellowStripesM";
						break;
						case 5:
						tempMaterial ="pinkM";
						break;
						case 6:
						tempMaterial ="blueM";
						break;
						case 7:
						tempMaterial ="whiteM";
						break;
						case 8:
						tempMaterial ="orangeM";
						break;
						case 9:
						tempMaterial ="female_pants-2_blackM";
						break;
						case 10:
						tempMaterial ="blueM";
						break;
						case 11:
						tempMaterial ="orangeM";
						break;
						case 12:
						tempMaterial ="greyM";
						break;
						case 13:
						tempMaterial ="yellowStripesM";
						break;
						case 14:
						tempMaterial ="pinkM";
						break;
						case 15:
						tempMaterial ="blueM";
						break;
						case 16:
						tempMaterial ="whiteM";
						break;
						case 17:
						tempMaterial ="orangeM";
						break;
					}
					break;
				// Part 3 for gender 1, with the same six shared names at 3 to 8 and at 12 to 17 as
				// the other clothing parts.
				case 3:
					switch(texture)
					{
						case 0:
						tempMaterial ="softblueM";
						break;
						case 1:
						tempMaterial ="greenM";
						break;
						case 2:
						tempMaterial ="yellowM";
						break;
						case 3:
						tempMaterial ="greyM";
						break;
						case 4:
						tempMaterial ="yellowStripesM";
						break;
						case 5:
						tempMaterial ="pinkM";
						break;
						case 6:
						tempMaterial ="blueM";
						break;
						case 7:
						tempMaterial ="whiteM";
						break;
						case 8:
						tempMaterial ="orangeM";
						break;
						case 9:
						tempMaterial ="female_shoes-2_blueM";
						break;
						case 10:
						tempMaterial ="redM";
						break;
						case 11:
						tempMaterial ="yellowM";
						break;
						case 12:
						tempMaterial ="greyM";
						break;
						case 13:
						tempMaterial ="yellowStripesM";
						break;
						case 14:
						tempMaterial ="pinkM";
						break;
						case 15:
						tempMaterial ="blueM";
						break;
						case 16:
						tempMaterial ="whiteM";
						break;
						case 17:
						tempMaterial ="orangeM";
						break;
					}
					break;
				// Part 4 for gender 1 repeats the gender 0 part 4 row case for case. Editing one
				// row without the other makes the miniature for this part depend on gender.
				case 4:
					switch(texture)
					{
						
						case 0:
						tempMaterial ="face-1M";
						break;
						case 1:
						tempMaterial ="face-2M";
						break;
						case 2:
						tempMaterial ="face-1M";
						break;
						case 3:
						tempMaterial ="face-1M";
						break;
						case 4:
						tempMaterial ="female_top-1_pinkM";
						break;
						case 5:
						tempMaterial ="eyes_brownM";
						break;
						case 6:
						tempMaterial ="hair-1_brownM";
						break;
						case 7:
						tempMaterial ="Beige";
						break;
						case 8:
						tempMaterial ="hair-1_brownM";
						break;

					}
					break;
				// Part 5 for gender 1 holds the same nine names as the gender 0 row; texture 9 or
				// higher returns the fallback.
				case 5:
					switch(texture)
					{
						case 0:
						tempMaterial ="softblueM";
						break;
						case 1:
						tempMaterial ="eyes_brown";
						break;
						case 2:
						tempMaterial ="greenM";
						break;
						case 3:
						tempMaterial ="blackM";
						break;
						case 4:
						tempMaterial ="darkblueM";
						break;
						case 5:
						tempMaterial ="darkgreenM";
						break;
						case 6:
						tempMaterial ="pinkM";
						break;
						case 7:
						tempMaterial ="yellowM";
						break;
						case 8:
						tempMaterial ="purpleM";
						break;
					}
					break;
			}
		}
		// Returns the name set by the matched case or the initial "greenM". Every path assigns a
		// string literal, so the result is never null.
		return tempMaterial;
	}

	/// <summary>
	/// Loads the Material for a choice by mapping the same gender, part and texture triple to a
	/// path under "Avatar Customization/" and calling Resources.Load. Gender 0 uses the first
	/// table, and any other value, including negative ones, uses the second. An unmatched part or
	/// texture keeps the fallback material. Example: (1, 2, 9) loads female_pants-2_black, and (0,
	/// 4, 12) returns male_hair-1_blond because part 4 stops at texture 8.
	/// </summary>
	public Material returningMaterial(int gender, int part, int texture) {
		// The fallback is loaded on every call, before any switch runs, even when a case later
		// replaces it. Resources.Load returns null when no asset exists at the path, so a missing
		// asset gives a null Material rather than an error. An asset of another type at that path
		// makes the cast throw InvalidCastException.
		Material tempMaterial = (Material)Resources.Load("Avatar Customization/male_hair-1_blond");
		// There is no check for gender 1 here: the else branch below takes every value other than
		// 0.
		if (gender == 0)
		//MALE
		{
			// Part picks the slot; a part outside 0 to 5 matches nothing and keeps the fallback
			// material.
			switch (part)
			{
				// Part 0 for gender 0. Textures 0 to 2 load male_hair-1 variants and 9 to 11 load
				// male_hair-2 variants, while 3 to 8 and 12 to 17 load the same six avatar_ colour
				// materials.
				case 0:
				switch (texture)
				{
				// Texture 0 loads the same path as the fallback, so (0, 0, 0) and an unmatched
				// choice return the same asset.
				case 0:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/male_hair-1_blond");
					break;
				case 1:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/male_hair-1_brown");
					break;
				case 2:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/male_hair-1_orange");
					break;
				// Textures 3 to 8 load avatar_ materials that the second table's hair row loads at
				// the same indexes, so these options give the same asset for both genders.
				case 3:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_black");
					break;
				case 4:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_darkblue");
					break;
				case 5:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_darkgreen");
					break;
				case 6:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_darkred");
					break;
				case 7:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_purple");
					break;
				case 8:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_red");
					break;
				case 9:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/male_hair-2_blond");
					break;
				case 10:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/male_hair-2_brown");
					break;
				case 11:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/male_hair-2_red");
					break;
				// Texture 12 starts the repeat of 3 to 8: texture t from 12 to 17 loads the same
				// path as t minus 9, so, for example, 15 and 6 both load avatar_darkred.
				case 12:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_black");
					break;
				case 13:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_darkblue");
					break;
				case 14:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_darkgreen");
					break;
				case 15:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_darkred");
					break;
				case 16:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_purple");
					break;
				case 17:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_red");
					break;
				}
				break;
				// Part 1 for gender 0. It loads male_top-1 at 0 to 2 and male_top-2 at 9 to 11.
				// The six avatar_ colours from grey to orange fill 3 to 8 and 12 to 17, the same
				// as in parts 2 and 3.
				case 1:
				switch (texture)
				{
				case 0:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/male_top-1_blue");
					break;
				case 1:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/male_top-1_pink");
					break;
				case 2:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/male_top-1_yellow");
					break;
				case 3:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_grey");
					break;
				case 4:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_yellowStripes");
					break;
				case 5:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_pink");
					break;
				case 6:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_blue");
					break;
				case 7:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_white");
					break;
				case 8:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_orange");
					break;
				case 9:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/male_top-2_gray");
					break;
				case 10:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/male_top-2_green");
					break;
				case 11:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/male_top-2_orange");
					break;
				case 12:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_grey");
					break;
				case 13:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_yellowStripes");
					break;
				case 14:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_pink");
					break;
				case 15:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_blue");
					break;
				case 16:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_white");
					break;
				case 17:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_orange");
					break;
				}
				break;
				// Part 2 for gender 0, with the same layout: male_pants-1 at 0 to 2, male_pants-2
				// at 9 to 11, and the shared colours elsewhere.
				case 2:
				switch(texture)
				{
				case 0:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/male_pants-1_blue");
					break;
				case 1:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/male_pants-1_dark");
					break;
				case 2:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/male_pants-1_green");
					break;
				case 3:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_grey");
					break;
				case 4:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_yellowStripes");
					break;
				case 5:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_pink");
					break;
				case 6:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_blue");
					break;
				case 7:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_white");
					break;
				case 8:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_orange");
					break;
				case 9:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/male_pants-2_blue");
					break;
				case 10:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/male_pants-2_lillac");
					break;
				case 11:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/male_pants-2_purple");
					break;
				case 12:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_grey");
					break;
				case 13:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_yellowStripes");
					break;
				case 14:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_pink");
					break;
				case 15:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_blue");
					break;
				case 16:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_white");
					break;
				case 17:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_orange");
					break;
				}
				break;
				// Part 3 for gender 0: male_shoes-1 at 0 to 2 and male_shoes-2 at 9 to 11. A
				// texture of 18 or more keeps the fallback hair material, not a shoe material.
				case 3:
				switch(texture)
				{
				case 0:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/male_shoes-1_black");
					break;
				case 1:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/male_shoes-1_green");
					break;
				case 2:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/male_shoes-1_red");
					break;
				case 3:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_grey");
					break;
				case 4:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_yellowStripes");
					break;
				case 5:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_pink");
					break;
				case 6:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_blue");
					break;
				case 7:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_white");
					break;
				case 8:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_orange");
					break;
				case 9:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/male_shoes-2_brown");
					break;
				case 10:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/male_shoes-2_dark");
					break;
				case 11:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/male_shoes-2_red");
					break;
				case 12:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_grey");
					break;
				case 13:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_yellowStripes");
					break;
				case 14:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_pink");
					break;
				case 15:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_blue");
					break;
				case 16:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_white");
					break;
				case 17:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_orange");
					break;
				}
				break;
				// Part 4 for gender 0 accepts textures 0 to 8 only. Textures 0 and 2 both load
				// male_face-1, and 3 to 8 load avatar_skin1 to avatar_skin6, the same six assets
				// the second table loads.
				case 4:
				switch(texture)
				{

				case 0:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/male_face-1");
					break;
				case 1:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/male_face-2");
					break;
				case 2:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/male_face-1");
					break;
				// The skin number is the texture minus 2, so texture 3 loads avatar_skin1 and
				// texture 5 loads avatar_skin3.
				case 3:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_skin1");
					break;
				case 4:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_skin2");
					break;
				case 5:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_skin3");
					break;
				case 6:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_skin4");
					break;
				case 7:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_skin5");
					break;
				case 8:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_skin6");
					break;			
				}
				break;
				// Part 5 for gender 0. Textures 0 to 2 load male_eyes assets, and 3 to 8 load the
				// same female_eyes paths the second table uses at those indexes, so for this part
				// textures 3 to 8 do not depend on gender.
				case 5:
				switch(texture)
				{
				case 0:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/male_eyes_blue");
					break;
				case 1:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/male_eyes_brown");
					break;
				case 2:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/male_eyes_green");
					break;
				case 3:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_eyes_black");
					break;
				case 4:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_eyes_darkblue");
					break;
				case 5:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_eyes_darkgreen");
					break;
				case 6:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_eyes_pink");
					break;
				case 7:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_eyes_yellow");
					break;
				case 8:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_eyes_purple");
					break;
				}
				break;
			}
		}else 
		//FEMALE
		{
			// Taken for every gender except 0, so a gender of 1, 2 or -1 reads this table.
			switch(part)
			{
			// Part 0 for the second table: female_hair-1 at 0 to 2, female_hair-2 at 9 to 11 and
			// shared avatar_ colours elsewhere, with 12 to 17 repeating 3 to 8.
			case 0:
				switch(texture)
				{
				case 0:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_hair-1_brown");
					break;
				case 1:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_hair-1_red");
					break;
				case 2:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_hair-1_yellow");
					break;
				case 3:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_black");
					break;
				case 4:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_darkblue");
					break;
				case 5:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_darkgreen");
					break;
				case 6:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_darkred");
					break;
				case 7:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_purple");
					break;
				case 8:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_red");
					break;
				case 9:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_hair-2_cyan");
					break;
				case 10:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_hair-2_dark");
					break;
				case 11:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_hair-2_pink");
					break;
				case 12:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_black");
					break;
				case 13:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_darkblue");
					break;
				case 14:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_darkgreen");
					break;
				case 15:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_darkred");
					break;
				case 16:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_purple");
					break;
				case 17:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_red");
					break;
				}
				break;
			// Part 1 for the second table: female_top-1 at 0 to 2, female_top-2 at 9 to 11, and
			// the shared colours at 3 to 8 and 12 to 17.
			case 1:
				switch (texture)
				{
				case 0:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_top-1_blue");
					break;
				case 1:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_top-1_green");
					break;
				case 2:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_top-1_pink");
					break;
				case 3:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_grey");
					break;
				case 4:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_yellowStripes");
					break;
				case 5:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_pink");
					break;
				case 6:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_blue");
					break;
				case 7:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_white");
					break;
				case 8:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_orange");
					break;
				case 9:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_top-2_green");
					break;
				case 10:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_top-2_orange");
					break;
				case 11:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_top-2_purple");
					break;
				case 12:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_grey");
					break;
				case 13:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_yellowStripes");
					break;
				case 14:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_pink");
					break;
				case 15:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_blue");
					break;
				case 16:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_white");
					break;
				case 17:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_orange");
					break;
				}
				break;
			// Part 2 for the second table: female_pants-1 at 0 to 2 and female_pants-2 at 9 to 11.
			// For example, texture 10 loads female_pants-2_blue, and texture 13 loads
			// avatar_yellowStripes, as texture 4 does.
			case 2:
				switch(texture)
				{
				case 0:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_pants-1_blue");
					break;
				case 1:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_pants-1_dark");
					break;
				case 2:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_pants-1_green");
					break;
				case 3:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_grey");
					break;
				case 4:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_yellowStripes");
					break;
				case 5:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_pink");
					break;
				case 6:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_blue");
					break;
				case 7:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_white");
					break;
				case 8:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_orange");
					break;
				case 9:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_pants-2_black");
					break;
				case 10:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_pants-2_blue");
					break;
				case 11:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_pants-2_orange");
					break;
				case 12:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_grey");
					break;
				case 13:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_yellowStripes");
					break;
				case 14:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_pink");
					break;
				case 15:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_blue");
					break;
				case 16:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_white");
					break;
				case 17:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_orange");
					break;
				}
				break;
			// Part 3 for the second table: female_shoes-1 at 0 to 2 and female_shoes-2 at 9 to 11,
			// with the shared colours elsewhere.
			case 3:
				switch(texture)
				{
				case 0:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_shoes-1_blue");
					break;
				case 1:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_shoes-1_green");
					break;
				case 2:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_shoes-1_yellow");
					break;
				case 3:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_grey");
					break;
				case 4:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_yellowStripes");
					break;
				case 5:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_pink");
					break;
				case 6:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_blue");
					break;
				case 7:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_white");
					break;
				case 8:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_orange");
					break;
				case 9:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_shoes-2_blue");
					break;
				case 10:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_shoes-2_red");
					break;
				case 11:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_shoes-2_yellow");
					break;
				case 12:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_grey");
					break;
				case 13:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_yellowStripes");
					break;
				case 14:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_pink");
					break;
				case 15:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_blue");
					break;
				case 16:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_white");
					break;
				case 17:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_orange");
					break;
				}
				break;
			// Part 4 for the second table matches the gender 0 row except for the face assets at 0
			// to 2. Texture 9 and above keep the fallback.
			case 4:
				switch(texture)
				{
				case 0:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_face-1");
					break;
				case 1:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_face-2");
					break;
				case 2:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_face-1");
					break;
				case 3:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_skin1");
					break;
				case 4:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_skin2");
					break;
				case 5:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_skin3");
					break;
				case 6:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_skin4");
					break;
				case 7:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_skin5");
					break;
				case 8:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/avatar_skin6");
					break;
				}
				break;
			// Part 5 for the second table loads female_eyes assets at all nine indexes; the paths
			// at 3 to 8 match those in the gender 0 row.
			case 5:
				switch(texture)
				{
				case 0:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_eyes_blue");
					break;
				case 1:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_eyes_brown");
					break;
				case 2:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_eyes_green");
					break;
				case 3:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_eyes_black");
					break;
				case 4:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_eyes_darkblue");
					break;
				case 5:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_eyes_darkgreen");
					break;
				case 6:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_eyes_pink");
					break;
				case 7:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_eyes_yellow");
					break;
				case 8:
					tempMaterial = (Material)Resources.Load ("Avatar Customization/female_eyes_purple");
					break;
				}
				break;
			}
		}
		// Returns the loaded Material. It is the fallback when nothing matched, and it can be null
		// if the chosen path has no asset in a Resources folder.
		return tempMaterial;
	}
}
