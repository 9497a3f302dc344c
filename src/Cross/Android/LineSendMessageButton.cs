using UnityEngine;

namespace Cross.Android
{
	/// <summary>
	/// A button that sends a LINE message on click: with LINE installed the message scheme is opened
	/// through UrlScheme and the result goes to target's method; without it the not-installed dialog
	/// shows. The fields and editor defaults are TweetButton's; Set runs on enable too, so a subclass
	/// can choose its text and hide itself.
	/// </summary>
	[ExecuteInEditMode]
	public class LineSendMessageButton : TweetButton
	{
		private const string PackageName = "jp.naver.line.android";
		private const string SendMessageUrl = "line://msg/text/";

		public static bool IsExistApplication
		{
			get { return UserData.IsExistApplicationFromPackageName(PackageName); }
		}

		protected override void Set()
		{
			if (Application.isPlaying == true)
			{
				return;
			}
			jpDialog = new AlertDialog.Paramater(R.drawable.ic_dialog_alert, "LINEがインストールされていません。", string.Empty, new AlertDialog.Paramater.Button("OK"));
			usDialog = new AlertDialog.Paramater(R.drawable.ic_dialog_alert, "LINE is not installed.", string.Empty, new AlertDialog.Paramater.Button("OK"));
		}

		protected void OnEnable()
		{
			Set();
		}

		protected override void OnClick()
		{
			if (Application.isPlaying == false)
			{
				return;
			}
			if (IsExistApplication == true)
			{
				if (Singleton<UrlScheme>.Exist == true)
				{
					UrlScheme.Open(SendMessageUrl, text, target, method);
				}
			}
			else
			{
				AlertDialog.Paramater dialog = global::Utility.Japanese ? jpDialog : usDialog;
				if (dialog != null)
				{
					AlertDialog.Show(dialog);
				}
			}
		}
	}
}
