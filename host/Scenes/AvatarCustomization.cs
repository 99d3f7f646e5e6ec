// Scene setup "AvatarCustomization": the avatar editor (gender, style and features menus, colour slider and swatch, back, save and load) and the avatar prefabs Avatar0 (male) and Avatar1 (female).
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		static readonly string[] avatarParts = { "hair-1", "hair-2", "top-1", "top-2", "pants-1", "pants-2", "shoes-1", "shoes-2", "face-1", "face-2", "eyes" };

		/// <summary>An avatar prefab (Resources path = NAME): an Animation on the root and one rendered child per part.</summary>
		internal static GameObject AvatarPrefab(string name)
		{
			GameObject prefab = Asset(name, name);
			if (prefab.GetComponent<Animation>() != null) return prefab;
			Add<Animation>(prefab);
			foreach (string part in avatarParts)
				Add<Renderer>(Child(prefab, part), r => r.material = new Material(part));
			return prefab;
		}

		static void AvatarButton<T>(string path) where T : Component
		{
			Add<T>(Obj("UI Root (2D)/" + path));
		}

		public static void AvatarCustomization()
		{
			MainCamera("Main Camera").transform.position = new Vector3(0f, 1f, -10f);
			Add<global::AvatarCustomization>(Obj("GameObject"), a => { a.malePref = AvatarPrefab("Avatar0"); a.femalePref = AvatarPrefab("Avatar1"); });
			AvatarButton<maleNew>("AnchorC/Panel/MaleButton");
			AvatarButton<femaleNew>("AnchorC/Panel/FemaleButton");
			AvatarButton<features>("AnchorTR/Panel/FeaturesButton");
			AvatarButton<style>("AnchorTR/Panel/StyleButton");
			AvatarButton<eyesNew>("AnchorTR/Panel/EyesButton");
			AvatarButton<hairNew>("AnchorTR/Panel/HairButton");
			AvatarButton<faceNew>("AnchorTR/Panel/FaceButton");
			AvatarButton<topNew>("AnchorTR/Panel/TopButton");
			AvatarButton<bottomNew>("AnchorTR/Panel/BottomButton");
			AvatarButton<shoesNew>("AnchorTR/Panel/ShoesButton");
			AvatarButton<UISlider>("AnchorTR/Panel/ColorSlider");
			AvatarButton<slideNew>("AnchorTR/Panel/ColorSlider");
			AvatarButton<UISprite>("AnchorTR/Panel/ImageColor");
			AvatarButton<imagecolor>("AnchorTR/Panel/ImageColor");
			AvatarButton<back0>("AnchorB/Panel/BackButton0");
			AvatarButton<SaveAvatar>("AnchorB/Panel/SaveButton");
			AvatarButton<LoadAvatar>("AnchorB/Panel/LoadButton");
		}
	}
}
