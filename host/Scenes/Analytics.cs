// Scene setup "Analytics": the Analytics singleton placed in the scene, as GetInstance would make it; its Awake fetches the id.
namespace Host
{
	public static partial class Scenes
	{
		public static void Analytics()
		{
			Add<global::Analytics>(Obj("AnalyticsManager"));
		}
	}
}
