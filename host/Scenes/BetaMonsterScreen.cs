// Scene setup "BetaMonsterScreen": the IMGUI screen BetaMonsterScreen on one object (it looks nothing up).
namespace Host
{
	public static partial class Scenes
	{
		public static void BetaMonsterScreen()
		{
			Add<global::BetaMonsterScreen>(Obj("BetaMonsterScreen"));
		}
	}
}
