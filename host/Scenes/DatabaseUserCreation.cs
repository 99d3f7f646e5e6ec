// Scene setup "DatabaseUserCreation": the IMGUI screen DatabaseUserCreation on one object (it looks nothing up).
namespace Host
{
	public static partial class Scenes
	{
		public static void DatabaseUserCreation()
		{
			Add<global::DatabaseUserCreation>(Obj("DatabaseUserCreation"));
		}
	}
}
