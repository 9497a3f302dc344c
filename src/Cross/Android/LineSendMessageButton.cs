using UnityEngine;

namespace Cross.Android
{
	/// <summary>
	/// A button that sends a LINE message on click: with LINE installed the message scheme is opened
	/// through UrlScheme and the result goes to target's method; without it the not-installed dialog
	/// shows. Set runs on enable too, so a subclass can choose its text and hide itself.
	/// </summary>
	[ExecuteInEditMode]
	public class LineSendMessageButton : MonoBehaviour
	{
		private const string PackageName = "jp.naver.line.android";
		private const string SendMessageUrl = "line://msg/text/";

		[SerializeField]
		protected int type;
		[SerializeField]
		protected GameObject target;
		[SerializeField]
		protected string text = string.Empty;
		[SerializeField]
		protected string method = string.Empty;
		[SerializeField]
		protected AlertDialog.Paramater jpDialog;
		[SerializeField]
		protected AlertDialog.Paramater usDialog;
		[SerializeField]
		protected bool @default;

		public static bool IsExistApplication
		{
			get { return UserData.IsExistApplicationFromPackageName(PackageName); }
		}

		protected void OnValidate()
		{
			@default = false;
			Set();
		}

		protected virtual void Set()
		{
			if (Application.isPlaying == true)
			{
				return;
			}
			jpDialog = new AlertDialog.Paramater(R.drawable.ic_dialog_alert, "LINEがインストールされていません。", string.Empty, new AlertDialog.Paramater.Button("OK"));
			usDialog = new AlertDialog.Paramater(R.drawable.ic_dialog_alert, "LINE is not installed.", string.Empty, new AlertDialog.Paramater.Button("OK"));
		}

		protected void Awake()
		{
			if (Application.isPlaying == true)
			{
				return;
			}
			if (target == null)
			{
				target = this.gameObject;
			}
		}

		protected void OnEnable()
		{
			Set();
		}

		protected virtual void OnClick()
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
