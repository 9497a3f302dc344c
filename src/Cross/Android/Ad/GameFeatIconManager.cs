using UnityEngine;

namespace Cross.Android.Ad
{
	/// <summary>
	/// Places a GameFeat icon ad over a target, passing appMediaId as the only parameter, and can
	/// also send a bare "show" call.
	/// </summary>
	public class GameFeatIconManager : IconBase<GameFeatIconManager>
	{
		protected override string ClassName {
			get {
				return "com.obveza.ad.GameFeatIcon";
			}
		}
		
		public string appMediaId = string.Empty;
		public TextAsset androidManifest = null;

		public override string Create (GameObject target, Camera camera)
		{
			return CreateExecute (target, camera, appMediaId);
		}

		public void Show ()
		{
			if (!ExistAndroidJavaObject) {
				return;
			}
			try {
				Call ("show");
			} catch {
			}
		}

		void OnValidate ()
		{
		}
	}
}
