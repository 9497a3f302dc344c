using UnityEngine;

namespace Cross.Android.Ad
{
	/// <summary>
	/// Places an icon ad over a target on screen, passing appCode as the only extra create
	/// parameter.
	/// </summary>
	public class DirectTapIconManager : IconBase<DirectTapIconManager>
	{
		protected override string ClassName {
			get {
				return "com.obveza.ad.DirectTapIcon";
			}
		}
		public string appCode = string.Empty;
		
		public override string Create (GameObject target, Camera camera)
		{
			return CreateExecute (target, camera, appCode);
		}
	}
}
