using UnityEngine;

namespace Cross.Android.Ad
{
	/// <summary>
	/// Places an icon ad over a target on screen, passing mediaCode as the only extra create
	/// parameter.
	/// </summary>
	public class AsterIconManager : IconBase<AsterIconManager>
	{
		protected override string ClassName {
			get {
				return "com.obveza.ad.AsterIcon";
			}
		}

		public string mediaCode = string.Empty;
		
		public override string Create (GameObject target, Camera camera)
		{
			return CreateExecute (target, camera, mediaCode);
		}
	}
}
