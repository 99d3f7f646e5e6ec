// Scene setup "BetaItemScreen": the IMGUI screen BetaItemScreen on one object (it looks nothing up).
namespace Host
{
	public static partial class Scenes
	{
		public static void BetaItemScreen()
		{
			Add<global::BetaItemScreen>(Obj("BetaItemScreen"));
		}
	}
}
