// Scene setup "BetaSignUpScreen": the IMGUI screen BetaSignUpScreen on one object (it looks nothing up).
namespace Host
{
	public static partial class Scenes
	{
		public static void BetaSignUpScreen()
		{
			Add<global::BetaSignUpScreen>(Obj("BetaSignUpScreen"));
		}
	}
}
