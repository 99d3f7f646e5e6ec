// Scene setup "MainMenu": the main menu that the login screen opens.
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		public static void MainMenu()
		{
			MainCamera("Main Camera");
		}
	}
}
