using UnityEngine;

public static class UtilityFunctions {
	// Utility function that gets a random name from the lists defined here
	public static string GenerateMonsterName() {
		string[] firstNames = new string[] {"Aldric", "Bram", "Corvin", "Dunstan", "Elric", "Fenwick", "Garrow", "Hollis", "Ivo"};
		string[] surNames = new string[] {"Ashgrove", "Blackmere", "Coldwell", "Duskmoor"};
		
		// Random.Range with ints excludes the maximum, so Length covers every index; 9 first names
		// by 4 surnames give 36 possible names.
		int choiceA = Random.Range(0, firstNames.Length);
		int choiceB = Random.Range(0, surNames.Length);
		
		return firstNames[choiceA] + " " + surNames[choiceB];
	}
	
	// Helper method for making plain colored textures. Useful for debug
	// or level blocking.
	public static Texture2D SolidTextureColor(int width, int height, Color color) {
		
		// Create a color, set each pixel of the texture to this value
		Color[] colors = new Color[width * height];
		
		for(int i=0; i<colors.Length; i++) {
			colors[i] = color;
		}
		
		Texture2D tex = new Texture2D(width, height);
		tex.SetPixels(colors);
		// SetPixels changes only the CPU copy; Apply uploads it so the colour shows when rendered.
		tex.Apply();
		
		return tex;
	}
}
