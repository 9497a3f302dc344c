/*
 * Shows a native Android dialog with up to three buttons by calling a Java method named show on
 * the wrapped Java object. The Paramater overload unpacks a description that can be set up in the
 * Inspector into flat arguments, using empty strings and null GameObjects for missing buttons, and
 * hands them to the flat overload. That overload does nothing when Skip is true or the Java object
 * cannot be made. Otherwise it turns each button's GameObject into its name, joins the extra
 * params into one underscore-separated string and makes the call, ignoring any exception.
 */
using UnityEngine;
using Cross.Android;

namespace Cross.Android {
	public class AlertDialog : AndroidBase<AlertDialog> {
		/// <summary>
		/// Names the Java class that AndroidBase constructs on first use; if it cannot be built,
		/// Show returns without effect.
		/// </summary>
		protected override string ClassName {
			get { return "com.obveza.utility.Dialog"; }
		}

		#region Dialog Public Static Method
		/// <summary>
		/// A null paramater shows nothing. Each absent button keeps the empty-string and null
		/// defaults set below, so the Java side receives empty text for it.
		/// </summary>
		public static void Show(Paramater paramater) {
			if (paramater == null)
				return;

			string positiveText = string.Empty;
			string neutralText = string.Empty;
			string negativeText = string.Empty;
			GameObject positiveGameObject = null;
			GameObject neutralGameObject = null;
			GameObject negativeGameObject = null;
			string positiveMethod = string.Empty;
			string neutralMethod = string.Empty;
			string negativeMethod = string.Empty;
			string positiveValue = string.Empty;
			string neutralValue = string.Empty;
			string negativeValue = string.Empty;
			Paramater.Button button = null;

			button = paramater.PositiveButton;
			if (button != null) {
				positiveText = button.Text;
				positiveGameObject = button.GameObject;
				positiveMethod = button.Method;
				positiveValue = button.Value;
			}

			button = paramater.NeutralButton;
			if (button != null) {
				neutralText = button.Text;
				neutralGameObject = button.GameObject;
				neutralMethod = button.Method;
				neutralValue = button.Value;
			}

			button = paramater.NegativeButton;
			if (button != null) {
				negativeText = button.Text;
				negativeGameObject = button.GameObject;
				negativeMethod = button.Method;
				negativeValue = button.Value;
			}

			// The icon is sent as the enum's int value.
			Show(
				(int)paramater.Icon,
				paramater.Title,
				paramater.Message,
				positiveText,
				positiveGameObject,
				positiveMethod,
				positiveValue,
				neutralText,
				neutralGameObject,
				neutralMethod,
				neutralValue,
				negativeText,
				negativeGameObject,
				negativeMethod,
				negativeValue,
				paramater.Params
			);
		}
		
		/// <summary>
		/// The strings and GameObject names are passed by position, so their order here must match
		/// the parameter list of the Java show method.
		/// </summary>
		public static void Show(
		int icon,
		string title,
		string message,
		string positiveText,
		GameObject positiveGameObject,
		string positiveMethod,
		string positiveValue,
		string neutralText,
		GameObject neutralGameObject,
		string neutralMethod,
		string neutralValue,
		string negativeText,
		GameObject negativeGameObject,
		string negativeMethod,
		string negativeValue,
		params object[] @params) {
			if (Skip)
				return;
			
			if (!ExistAndroidJavaObject)
				return;

			string strParams = string.Empty;

			// Joins the extra params with "_"; a null is an empty field. Example: (1, null, 3)
			// gives "1__3". A value whose text already holds "_" cannot be told apart after
			// joining.
			if (@params != null && @params.Length > 0) {
				for (int i = 0, j = @params.Length; i < j; i++) {
					if (@params[i] == null) {
						strParams += i == 0 ? string.Empty : "_";
					} else if (i == 0) {
						strParams += @params[i].ToString();
					} else {
						strParams += "_" + @params[i].ToString();
					}
				}
			}

			// Only GameObject names cross to Java, not the objects, and a null GameObject is sent
			// as an empty string. Call already ignores its own exceptions; this outer catch also
			// drops anything thrown while the arguments are built.
			try {
				Call(
					"show",
					icon,
					title,
					message,
					positiveText,
					positiveGameObject == null ? string.Empty : positiveGameObject.name,
					positiveMethod,
					positiveValue,
					neutralText,
					neutralGameObject == null ? string.Empty : neutralGameObject.name,
					neutralMethod,
					neutralValue,
					negativeText,
					negativeGameObject == null ? string.Empty : negativeGameObject.name,
					negativeMethod,
					negativeValue,
					strParams);
			} catch {}
		}
		#endregion
		
		#region Class Parameter
		/// <summary>
		/// Serializable, with SerializeField fields, so a dialog can be set up in the Inspector;
		/// the icon defaults to the alert icon, and params has no SerializeField, so it is set only
		/// through the constructor.
		/// </summary>
		[System.Serializable]
		public class Paramater {
			[SerializeField] private R.drawable icon = R.drawable.ic_dialog_alert;
			[SerializeField] private string title = string.Empty;
			[SerializeField] private string message = string.Empty;
			[SerializeField] private Paramater.Button positiveButton;
			[SerializeField] private Paramater.Button neutralButton;
			[SerializeField] private Paramater.Button negativeButton;
			private object[] @params;

			public Paramater() {
			}
			
			/// <summary>
			/// Only positiveButton is required; neutral and negative default to null, so a
			/// one-button dialog needs just the first four arguments.
			/// </summary>
			public Paramater(R.drawable icon, string title, string message, Paramater.Button positiveButton, Paramater.Button neutralButton = null, Paramater.Button negativeButton = null, params object[] @params) {
				this.icon = icon;
				this.title = title;
				this.message = message;
				this.positiveButton = positiveButton;
				this.neutralButton = neutralButton;
				this.negativeButton = negativeButton;
				this.@params = @params;
			}
			
			#region Public Property
			public R.drawable Icon {
				get { return icon; }
			}
			
			public string Title {
				get { return title; }
			}
			
			public string Message {
				get { return message; }
			}

			public Paramater.Button PositiveButton {
				get { return positiveButton; }
			}
			
			public Paramater.Button NeutralButton {
				get { return neutralButton; }
			}
			
			public Paramater.Button NegativeButton {
				get { return negativeButton; }
			}
			
			public object[] Params {
				get { return @params; }
			}
			#endregion

			#region Class Parameter.Button
			/// <summary>
			/// Describes one button: its label plus a target GameObject, method name and value that
			/// Show passes to Java as strings; the constructor's defaults leave the target empty.
			/// </summary>
			[System.Serializable]
			public class Button {
				[SerializeField] private string text = string.Empty;
				[SerializeField] private GameObject gameObject;
				[SerializeField] private string method = string.Empty;
				[SerializeField] private string value = string.Empty;

				public Button() {
				}

				public Button(string text, GameObject gameObject = null, string method = "", string value = "") {
					this.text = text;
					this.gameObject = gameObject;
					this.method = method;
					this.value = value;
				}

				public string Text {
					get { return text; }
				}

				public GameObject GameObject {
					get { return gameObject; }
				}

				public string Method {
					get { return method; }
				}

				public string Value {
					get { return value; }
				}
			}
			#endregion
		}
		#endregion
	}
}
