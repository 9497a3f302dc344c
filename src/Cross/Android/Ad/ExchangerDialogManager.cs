using UnityEngine;

namespace Cross.Android.Ad
{
	/// <summary>
	/// Creates the Exchanger dialog from the application code and the numeric orientation.
	/// </summary>
	public class ExchangerDialogManager : AdDialogBase<ExchangerDialogManager>
	{
		/// <summary>
		/// Numbering starts at 1, so the default Portrait sends "2", giving applicationCode
		/// followed by "_2".
		/// </summary>
		public enum Screen
		{
			OrientationAuto = 1,
			OrientationPortrait,
			OrientationLandscape
		}
		protected override string ClassName {
			get {
				return "com.obveza.ad.ExchangerDialog";
			}
		}

		public string applicationCode = string.Empty;
		public Screen screen = Screen.OrientationPortrait;
		
		public override void Create ()
		{
			Create (applicationCode, ((int)screen).ToString ());
		}
	}
}
