using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// The creatures to pick before a battle, read from a text asset in Resources (for example
/// Resources/weebeast2.txt); the enemies' file is not read. One creature a line, its stats row as nine numbers in the order of
/// BattleManager.stats: attack, defense, elemental attack, elemental defense, speed (reach),
/// health, type (1 Colossus, 2 Ranger, 3 Vanguard, 4 Avatar), element (1-7) and level. Empty lines
/// and lines starting with # are skipped.
/// </summary>
public class Monsters {

	const int STATS = 9;

	List<float[]> weebeasts;

	public Monsters(string weebeastsFile, string enemiesFile) {
		weebeasts = load(weebeastsFile);
	}

	public int getWeeBeastNumber() {
		return weebeasts.Count;
	}

	/// <summary>
	/// A copy of the stats row of creature i.
	/// </summary>
	public float[] getStats(int i) {
		return (float[])weebeasts[i].Clone();
	}

	private List<float[]> load(string file) {
		List<float[]> roster = new List<float[]>();
		TextAsset asset = Resources.Load(file) as TextAsset;
		if (asset == null) {
			Debug.LogError("Monsters: no roster " + file + " in Resources");
			return roster;
		}
		foreach (string line in asset.text.Split('\n')) {
			string l = line.Trim();
			if (l.Length == 0 || l.StartsWith("#"))
				continue;
			string[] values = l.Split(new char[] { ' ', '\t', ',' }, System.StringSplitOptions.RemoveEmptyEntries);
			float[] stats = new float[STATS];
			for (int i = 0; i < STATS && i < values.Length; i++)
				stats[i] = float.Parse(values[i], CultureInfo.InvariantCulture);
			roster.Add(stats);
		}
		return roster;
	}
}
