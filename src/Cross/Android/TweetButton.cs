/*
 * A Unity button component that, in play mode, posts its text through the Twitter app and routes
 * the outcome to a method on the target object. When the app is missing, it instead shows the
 * Japanese or English alert dialog. In the editor, ticking the default box refills both dialogs
 * with stock messages.
 */
using UnityEngine;

namespace Cross.Android
{
	[ExecuteInEditMode]
	public class TweetButton : MonoBehaviour
	{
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
		
		protected void OnValidate()
		{
			// default works as a one-shot inspector trigger: it is cleared before Set runs, so
			// each tick resets the dialogs once.
			if (@default == false)
			{
				return;
			}
			@default = false;
			Set();
		}
		
		protected virtual void Set()
		{
			if (Application.isPlaying == true)
			{
				return;
			}
			jpDialog = new AlertDialog.Paramater(R.drawable.ic_dialog_alert, "Twitterがインストールされていません。", string.Empty, new AlertDialog.Paramater.Button("OK"));
			usDialog = new AlertDialog.Paramater(R.drawable.ic_dialog_alert, "Twitter is not installed.", string.Empty, new AlertDialog.Paramater.Button("OK"));
		}
		
		protected void Awake()
		{
			// ExecuteInEditMode lets this run while editing, so an empty target defaults to this
			// GameObject.
			if (Application.isPlaying == true)
			{
				return;
			}
			if (target == null)
			{
				target = this.gameObject;
			}
		}
		
		protected virtual void OnClick()
		{
			if (Application.isPlaying == false)
			{
				return;
			}
			if (TwitterManager.IsExistApplication == true)
			{
				TwitterManager.Tweet(text, target, method);
			}
			else
			{
				if (global::Utility.Japanese == true)
				{
					if (jpDialog != null)
					{
						AlertDialog.Show(jpDialog);
					}
				}
				else
				{
					if (usDialog != null)
					{
						AlertDialog.Show(usDialog);
					}
				}
			}
		}
	}
}
