// Scene setup "LoginRegistration": the IMGUI screen LoginRegistration on one object (it looks nothing up).
namespace Host
{
	public static partial class Scenes
	{
		public static void LoginRegistration()
		{
			Add<global::LoginRegistration>(Obj("LoginRegistration"));
		}
	}
}
