using UnityEngine;

namespace Cross.Android.Ad
{
	/// <summary>
	/// Sends the ad unit id and the numeric banner size as the create parameters, for example
	/// adUnitId followed by "_1" for MediumRectangle.
	/// </summary>
	public class AdMobDialogManager : AdAlertDialogBase<AdMobDialogManager>
	{
		public enum Size
		{
			Banner,
			MediumRectangle,
			FullBanner,
			Leaderboad,
			SmartBanner
		}
		protected override string ClassName {
			get {
				return "com.obveza.ad.AdMobDialog";
			}
		}

		public string adUnitId = string.Empty;
		public Size size = Size.Banner;
		
		public override void Create ()
		{
			CreateExecute (adUnitId, ((int)size).ToString ());
		}
	}
}
