using System;
using System.Collections.Generic;
using UnityEngine;

namespace Cross.Android.Ad
{
	public class AdController : MonoBehaviour
	{
		public class Scale
		{
			public static readonly Vector3 Icon = new Vector3(80f, 80f, 1f);

			public static readonly Vector3 Bunner = new Vector3(450f, 80f, 1f);

			public static readonly Vector3 Rectangle = new Vector3(300f, 250f, 1f);
		}

		public AdSetting adSetting;

		public AdType adType;

		[HideInInspector]
		public GameObject target;

		[HideInInspector]
		public Camera camera;

		public AlertDialog alertDialogJapanese;

		public AlertDialog alertDialogEnglish;

		private AutoAction autoAction;

		private AdAndroidJavaObject adAndroidJavaObject;

		private Action lateUpdate;

		public string Id
		{
			get { return adAndroidJavaObject == null ? string.Empty : adAndroidJavaObject.Id; }
		}

		public Action<bool> LoadEvent { get; set; }

		public Action ShowEvent { get; set; }

		public Action CloseEvent { get; set; }

		public bool IsLoaded { get; set; }

		public AdTable.Status Status { get; private set; }

		protected bool Skip
		{
			get
			{
#if (UNITY_ANDROID && !UNITY_EDITOR) || (UNITY_EDITOR && MEDIATION && !WITHOUTAD)
                return false;
#else
                return true;
#endif
			}
		}

		private void OnValidate()
		{
			if (target == null) {
				target = this.gameObject;
			}
		}

		public void Play(bool show, Action<bool> loadResult)
		{
			IsLoaded = false;

			AdManager.RegisterAdController(this);

			if (!this.gameObject.activeSelf) {
				this.gameObject.SetActive(true);
			}

			autoAction = show ? AutoAction.Show : AutoAction.Load;
			lateUpdate = Load;

			this.LoadEvent -= loadResult;
			this.LoadEvent += loadResult;
		}

		protected void LateUpdate()
		{
			if (lateUpdate != null) {
				Action action = lateUpdate;
				lateUpdate();

				if (action == lateUpdate) {
					lateUpdate = null;
				}
			}
		}

		private void Load()
		{
			IsLoaded = false;

			AdManager.Judge(
				adSetting,
				(int ad, AdTable.Status status) => {
					ad--;

					Status = status;

					switch (adType) {
						case AdType.Bunner:
							if (ad == (int)Bunner.Mediation) {
								adAndroidJavaObject = new Mediation(adType);
							}
							break;
						case AdType.Icon:
							if (ad == (int)Icon.Nend) {
								adAndroidJavaObject = new Nend(adType);
							}
							else if (ad == (int)Icon.Aster) {
								adAndroidJavaObject = new Aster(adType);
							}
							else if (ad == (int)Icon.GameFeat) {
								adAndroidJavaObject = new GameFeat(adType);
							}
							else if (ad == (int)Icon.DirectTap) {
								adAndroidJavaObject = new DirectTap(adType);
							}
							break;
						case AdType.Rectangle:
							break;
						case AdType.Interstitial:
							if (ad == (int)Interstitial.AdMob) {
								adAndroidJavaObject = new AdMob(adType);
							}
							else if (ad == (int)Interstitial.GameFeat) {
								adAndroidJavaObject = new GameFeat(adType);
							}
							else if (ad == (int)Interstitial.Nend) {
								adAndroidJavaObject = new Nend(adType);
							}
							else if (ad == (int)Interstitial.ObveZa) {
								adAndroidJavaObject = new ObveZa(adType, Status == null ? string.Empty : Status.string01);

								NotifyLoad(true);

								return;
							}
							break;
						case AdType.Dialog:
							if (AdManager.IsConnect) {
								if (ad < 0) {
									adAndroidJavaObject = new ObveZa(adType);
								}
								else if (ad == (int)Dialog.AdMob) {
									adAndroidJavaObject = new AdMob(adType);
								}
								else if (ad == (int)Dialog.Nend) {
									adAndroidJavaObject = new Nend(adType);
								}
							}
							else {
								adAndroidJavaObject = new ObveZa(adType);
							}
							break;
					}

					Load(adType);
				}
			);
		}

		private void Load(AdType adType)
		{
			if (adAndroidJavaObject == null) {
				return;
			}

			switch (adType) {
				case AdType.Icon:
				case AdType.Bunner:
				case AdType.Rectangle:
					if (target != null && camera != null) {
						Vector3 upperLeft = new Vector3(target.transform.position.x - (target.transform.lossyScale.x / 2f), target.transform.position.y + (target.transform.lossyScale.y / 2f), target.transform.position.z);
						Vector3 bottomRight = new Vector3(target.transform.position.x + (target.transform.lossyScale.x / 2f), target.transform.position.y - (target.transform.lossyScale.y / 2f), target.transform.position.z);

						//	Virtual renditions is converted into a screen.
						upperLeft = camera.ViewportToScreenPoint(camera.WorldToViewportPoint(upperLeft));
						bottomRight = camera.ViewportToScreenPoint(camera.WorldToViewportPoint(bottomRight));

						int left = (int)upperLeft.x;
						int top = (int)(Screen.height - upperLeft.y);

						int right = (int)bottomRight.x;
						int bottom = (int)(Screen.height - bottomRight.y);

						adAndroidJavaObject.Load(AdManager.GameObject, left, top, right, bottom);

						lateUpdate = Show;
					}
					break;
				case AdType.Interstitial:
					adAndroidJavaObject.Load(AdManager.GameObject);
					break;
				case AdType.Dialog:
					if (Utility.CountryCode.ToLower() == "jp") {
						adAndroidJavaObject.Load(AdManager.GameObject, alertDialogJapanese);
					}
					else {
						adAndroidJavaObject.Load(AdManager.GameObject, alertDialogEnglish);
					}
					break;
			}
		}

		public void Show(Action result)
		{
			this.ShowEvent -= result;
			this.ShowEvent += result;

			Show();
		}

		public void Show()
		{
			if (adAndroidJavaObject == null) {
				return;
			}

			adAndroidJavaObject.Show();

			if (adType == AdType.Interstitial) {
				// Nend Interstitial です。

				if (adAndroidJavaObject is Nend) {
					NotifyClose();
					return;
				}

				if (adAndroidJavaObject is ObveZa) {
					NotifyShow();
					NotifyClose();
				}
			}
			else if (adType == AdType.Dialog) {
				NotifyClose();
			}
		}

		public void Close(Action result)
		{
			this.CloseEvent -= result;
			this.CloseEvent += result;

			Close();
		}

		public virtual void Close()
		{
			if (adAndroidJavaObject == null) {
				return;
			}

			adAndroidJavaObject.Close();
		}

		public void Open()
		{
			AdManager.Judge(adSetting, (int ad, AdTable.Status status) => { Status = status; Open(ad); });
		}

		protected virtual void Open(int ad)
		{
		}

		protected virtual void Create(int ad)
		{
		}

		public void NotifyLoad(bool result)
		{
			IsLoaded = result;

			if (result) {
				if (autoAction > AutoAction.Load) {
					lateUpdate = Show;
				}
			}
			else {
				lateUpdate = null;
			}

			autoAction = AutoAction.None;

			if (this.LoadEvent != null) {
				this.LoadEvent(result);
			}
		}

		public void NotifyShow()
		{
			if (this.ShowEvent != null) {
				this.ShowEvent();
			}
		}

		public void NotifyClose()
		{
			this.IsLoaded = false;

			if (this.CloseEvent != null) {
				this.CloseEvent();
			}
		}

		public enum AdType
		{
			Icon = 0,

			Bunner = 1,

			Rectangle = 2,

			Interstitial = 3,

			Dialog = 4,
		}

		public enum Icon
		{
			Nend = 0,

			Aster = 1,

			GameFeat = 2,

			DirectTap = 3,
		}

		public enum Bunner
		{
			Mediation = 0,
		}

		public enum Interstitial
		{
			AdMob = 0,

			GameFeat = 1,

			Nend = 2,

			ObveZa = 3,
		}

		public enum Dialog
		{
			AdMob = 0,

			Nend = 1,
		}

		public enum AutoAction
		{
			None = 0,

			Load = 1,

			Show = 2,
		}

		[Serializable]
		public class AlertDialog
		{
			[Serializable]
			public class Button
			{
				public GameObject gameObject;

				public string text = string.Empty;

				public string method = string.Empty;

				public string value = string.Empty;

				public Button() { }

				public Button(string text, GameObject gameObject, string method, string value)
				{
					this.text = text;
					this.gameObject = gameObject;
					this.method = method;
					this.value = value;
				}
			}

			public R.drawable icon = R.drawable.ic_dialog_alert;

			public string title = string.Empty;

			public string message = string.Empty;

			public Button positiveButton;

			public Button neutralButton;

			public Button negativeButton;

			public object[] @params;

			public AlertDialog() { }

			public AlertDialog(R.drawable icon, string title, string message, Button positiveButton, Button neutralButton, Button negativeButton, params object[] @params)
			{
				this.icon = icon;
				this.title = title;
				this.message = message;
				this.positiveButton = positiveButton;
				this.neutralButton = neutralButton;
				this.negativeButton = negativeButton;
				this.@params = @params;
			}
		}

		public abstract class AdAndroidJavaObject
		{
			private const string PackageName = "com.obveza.ad";

			private const string Split = "_";

			private AndroidJavaObject ajo = null;

			public AdAndroidJavaObject(AdController.AdType adType)
			{
				this.AdType = adType;

				this.Id = System.Guid.NewGuid().ToString();
			}

			public AdType AdType { get; private set; }

			public string Id { get; private set; }

			protected abstract string Icon { get; }

			protected abstract string Bunner { get; }

			protected abstract string Rectangle { get; }

			protected abstract string Interstitial { get; }

			protected abstract string Dialog { get; }

			private AndroidJavaObject AJO
			{
				get {
					if (ajo == null) {
						string className = AdAndroidJavaObject.PackageName + ".";

						switch (this.AdType) {
							case AdType.Icon:
								className += this.Icon;
								break;
							case AdType.Bunner:
								className += this.Bunner;
								break;
							case AdType.Rectangle:
								className += this.Rectangle;
								break;
							case AdType.Interstitial:
								className += this.Interstitial;
								break;
							case AdType.Dialog:
								className += this.Dialog;
								break;
						}

						try {
							ajo = new AndroidJavaObject(className);
						}
						catch { }

						if (ajo == null) {
							Debug.Log("Cross.Android.Ad.AdController.AdAndroidJavaObject.AJO : \"" + className + "\" not exist.");
						}
					}

					return ajo;
				}
			}

			public abstract void Load(GameObject manager);

			public abstract void Load(GameObject manager, int left, int top, int right, int bottom);

			public abstract void Load(GameObject manager, AlertDialog alertDialog);

			protected void Load(GameObject manager, params object[] args)
			{
				Call
				(
					"load"
					,
					ToObjectArray
					(
						manager
						,
						this.Id
						,
						0, 0, 0, 0
						,
						args
					)
				);
			}

			protected void Load(GameObject manager, int left, int top, int right, int bottom, params object[] args)
			{
				Call
				(
					"load"
					,
					ToObjectArray
					(
						manager
						,
						this.Id
						,
						left, top, right, bottom
						,
						args
					)
				);
			}

			protected void Load(GameObject manager, AlertDialog alertDialog, params object[] args)
			{
				if (alertDialog == null) {
					return;
				}

				string positiveText = string.Empty;
				string positiveGameObject = string.Empty;
				string positiveMethod = string.Empty;
				string positiveValue = string.Empty;

				string neutralText = string.Empty;
				string neutralGameObject = string.Empty;
				string neutralMethod = string.Empty;
				string neutralValue = string.Empty;

				string negativeText = string.Empty;
				string negativeGameObject = string.Empty;
				string negativeMethod = string.Empty;
				string negativeValue = string.Empty;

				if (alertDialog.positiveButton != null) {
					positiveText = alertDialog.positiveButton.text;
					positiveGameObject = alertDialog.positiveButton.gameObject == null ? string.Empty : alertDialog.positiveButton.gameObject.name;
					positiveMethod = alertDialog.positiveButton.method;
					positiveValue = alertDialog.positiveButton.value;
				}

				if (alertDialog.neutralButton != null) {
					neutralText = alertDialog.neutralButton.text;
					neutralGameObject = alertDialog.neutralButton.gameObject == null ? string.Empty : alertDialog.neutralButton.gameObject.name;
					neutralMethod = alertDialog.neutralButton.method;
					neutralValue = alertDialog.neutralButton.value;
				}

				if (alertDialog.negativeButton != null) {
					negativeText = alertDialog.negativeButton.text;
					negativeGameObject = alertDialog.negativeButton.gameObject == null ? string.Empty : alertDialog.negativeButton.gameObject.name;
					negativeMethod = alertDialog.negativeButton.method;
					negativeValue = alertDialog.negativeButton.value;
				}

				this.Load
				(
					manager == null ? string.Empty : manager.name
					,
					this.Id
					,
					(int)alertDialog.icon
					,
					alertDialog.title
					,
					alertDialog.message
					,
					positiveText
					,
					positiveGameObject
					,
					positiveMethod
					,
					positiveValue
					,
					neutralText
					,
					neutralGameObject
					,
					neutralMethod
					,
					neutralValue
					,
					negativeText
					,
					negativeGameObject
					,
					negativeMethod
					,
					negativeValue,
					args
				);
			}

			protected void Load(string manager, string id, int iconId, string title, string message, string positiveText, string positiveGameObject, string positiveMethod, string positiveValue, string neutralText, string neutralGameObject, string neutralMethod, string neutralValue, string negativeText, string negativeGameObject, string negativeMethod, string negativeValue, params object[] args)
			{
				if (AJO == null) {
					return;
				}

				Call
				(
					"load"
					,
					ToObjectArray
					(
						manager
						,
						id
						,
						iconId, title, message
						,
						positiveText, positiveGameObject, positiveMethod, positiveValue
						,
						neutralText, neutralGameObject, neutralMethod, neutralValue
						,
						negativeText, negativeGameObject, negativeMethod, negativeValue
						,
						args
					)
				);
			}

			public virtual void Show()
			{
				this.Call("show");
			}

			public virtual void Close()
			{
				this.Call("close");
			}

			protected void Call(string methodName, params object[] args)
			{
				if (AJO == null) {
					return;
				}

				try {
					AJO.Call(methodName, args);
				}
				catch {
					Debug.Log("Cross.Android.Ad.AdController.AdAndroidJavaObject.Call : \"" + AdAndroidJavaObject.PackageName + "." + methodName + "\" not exist.");
				}
			}

			private object[] ToObjectArray(GameObject manager, string id, int left, int top, int right, int bottom, params object[] args)
			{
				List<object> results = new List<object>();

				results.Add(manager == null ? string.Empty : manager.name);
				results.Add(id);
				results.Add(left);
				results.Add(top);
				results.Add(right);
				results.Add(bottom);

				string resultsArgs = string.Empty;

				if (args != null && args.Length > 0) {
					for (int i = 0, j = args.Length; i < j; i++) {
						if (args[i] == null) {
							resultsArgs += i == 0 ? string.Empty : AdAndroidJavaObject.Split;
						}
						else if (i == 0) {
							resultsArgs += args[i].ToString();
						}
						else {
							resultsArgs += AdAndroidJavaObject.Split + args[i].ToString();
						}
					}
				}

				results.Add(resultsArgs);

				return results.ToArray();
			}

			private object[] ToObjectArray(string manager, string id, int iconId, string title, string message, string positiveText, string positiveGameObject, string positiveMethod, string positiveValue, string neutralText, string neutralGameObject, string neutralMethod, string neutralValue, string negativeText, string negativeGameObject, string negativeMethod, string negativeValue, params object[] args)
			{
				List<object> results = new List<object>();

				results.Add(manager);
				results.Add(id);
				results.Add(iconId);
				results.Add(title);
				results.Add(message);
				results.Add(positiveText);
				results.Add(positiveGameObject);
				results.Add(positiveMethod);
				results.Add(positiveValue);
				results.Add(neutralText);
				results.Add(neutralGameObject);
				results.Add(neutralMethod);
				results.Add(neutralValue);
				results.Add(negativeText);
				results.Add(negativeGameObject);
				results.Add(negativeMethod);
				results.Add(negativeValue);

				string resultsArgs = string.Empty;

				if (args != null && args.Length > 0) {
					for (int i = 0, j = args.Length; i < j; i++) {
						if (args[i] == null) {
							resultsArgs += i == 0 ? string.Empty : AdAndroidJavaObject.Split;
						}
						else if (i == 0) {
							resultsArgs += args[i].ToString();
						}
						else {
							resultsArgs += AdAndroidJavaObject.Split + args[i].ToString();
						}
					}
				}

				results.Add(resultsArgs);

				return results.ToArray();
			}
		}

		public class Mediation : AdAndroidJavaObject
		{
			public Mediation(AdController.AdType adType) : base(adType) { }

			protected override string Icon { get { return string.Empty; } }

			protected override string Bunner { get { return "MediationManager"; } }

			protected override string Rectangle { get { return string.Empty; } }

			protected override string Interstitial { get { return string.Empty; } }

			protected override string Dialog { get { return string.Empty; } }

			public override void Load(GameObject manager, int left, int top, int right, int bottom)
			{
				if (AdManager.AdInfomationData == null) {
					return;
				}

				Load
				(
					manager
					,
					left, top, right, bottom
					,
					AdManager.AdInfomationData.mediation.banner.adUnitId
				);
			}

			public override void Load(GameObject manager) { }

			public override void Load(GameObject manager, AlertDialog alertDialog) { }
		}

		public class AdMob : AdAndroidJavaObject
		{
			public AdMob(AdController.AdType adType) : base(adType) { }

			protected override string Icon { get { return string.Empty; } }

			protected override string Bunner { get { return string.Empty; } }

			protected override string Rectangle { get { return string.Empty; } }

			protected override string Interstitial { get { return "AdMobInterstitial"; } }

			protected override string Dialog { get { return "AdMobDialog"; } }

			public override void Load(GameObject manager, int left, int top, int right, int bottom) { }

			public override void Load(GameObject manager)
			{
				if (AdManager.AdInfomationData == null) {
					return;
				}

				Load
				(
					manager
					,
					AdManager.AdInfomationData.adMob.interstitial.adUnitId
				);
			}

			public override void Load(GameObject manager, AlertDialog alertDialog)
			{
				if (alertDialog == null || AdManager.AdInfomationData == null) {
					return;
				}

				Load
				(
					manager
					,
					alertDialog
					,
					AdManager.AdInfomationData.adMob.dialog.adUnitId,
					(int)AdManager.AdInfomationData.adMob.dialog.size
				);
			}
		}

		[Serializable]
		public class Nend : AdAndroidJavaObject
		{
			public Nend(AdController.AdType adType) : base(adType) { }

			protected override string Icon { get { return "NendIcon"; } }

			protected override string Bunner { get { return string.Empty; } }

			protected override string Rectangle { get { return string.Empty; } }

			protected override string Interstitial { get { return "NendInterstitial"; } }

			protected override string Dialog { get { return "NendDialog"; } }

			public override void Load(GameObject manager, int left, int top, int right, int bottom)
			{
				if (AdManager.AdInfomationData == null) {
					return;
				}

				Load
				(
					manager
					,
					left, top, right, bottom
					,
					AdManager.AdInfomationData.nend.icon.spotID,
					AdManager.AdInfomationData.nend.icon.apiKey
				);
			}

			public override void Load(GameObject manager)
			{
				if (AdManager.AdInfomationData == null) {
					return;
				}

				Load
				(
					manager
					,
					AdManager.AdInfomationData.nend.interstitial.spotID,
					AdManager.AdInfomationData.nend.interstitial.apiKey
				);
			}

			public override void Load(GameObject manager, AlertDialog alertDialog)
			{
				if (alertDialog == null || AdManager.AdInfomationData == null) {
					return;
				}

				Load
				(
					manager
					,
					alertDialog
					,
					AdManager.AdInfomationData.nend.dialog.spotID,
					AdManager.AdInfomationData.nend.dialog.apiKey
				);
			}
		}

		public class Aster : AdAndroidJavaObject
		{
			public Aster(AdController.AdType adType) : base(adType) { }

			protected override string Icon { get { return "AsterIcon"; } }

			protected override string Bunner { get { return string.Empty; } }

			protected override string Rectangle { get { return string.Empty; } }

			protected override string Interstitial { get { return string.Empty; } }

			protected override string Dialog { get { return string.Empty; } }

			public override void Load(GameObject manager, int left, int top, int right, int bottom)
			{
				if (AdManager.AdInfomationData == null) {
					return;
				}

				Load
				(
					manager
					,
					left, top, right, bottom
					,
					AdManager.AdInfomationData.aster.icon.mediaCode
				);
			}

			public override void Load(GameObject manager) { }

			public override void Load(GameObject manager, AlertDialog alertDialog) { }
		}

		public class GameFeat : AdAndroidJavaObject
		{
			public GameFeat(AdController.AdType adType) : base(adType) { }

			protected override string Icon { get { return "GameFeatIcon"; } }

			protected override string Bunner { get { return string.Empty; } }

			protected override string Rectangle { get { return string.Empty; } }

			protected override string Interstitial { get { return "GameFeatInterstitial"; } }

			protected override string Dialog { get { return string.Empty; } }

			public override void Load(GameObject manager, int left, int top, int right, int bottom)
			{
				if (AdManager.AdInfomationData == null) {
					return;
				}

				Load
				(
					manager
					,
					left, top, right, bottom
					,
					AdManager.AdInfomationData.gameFeat.icon.span
				);
			}

			public override void Load(GameObject manager)
			{
				if (AdManager.AdInfomationData == null) {
					return;
				}

				Load
				(
					manager
					,
					new object[0]
				);
			}

			public override void Load(GameObject manager, AlertDialog alertDialog) { }
		}

		[Serializable]
		public class DirectTap : AdAndroidJavaObject
		{
			public DirectTap(AdController.AdType adType) : base(adType) { }

			protected override string Icon { get { return "DirectTapIcon"; } }

			protected override string Bunner { get { return string.Empty; } }

			protected override string Rectangle { get { return string.Empty; } }

			protected override string Interstitial { get { return string.Empty; } }

			protected override string Dialog { get { return string.Empty; } }

			public override void Load(GameObject manager, int left, int top, int right, int bottom)
			{
				if (AdManager.AdInfomationData == null) {
					return;
				}

				Load
				(
					manager
					,
					left, top, right, bottom
					,
					AdManager.AdInfomationData.directTap.icon.appCode
				);
			}

			public override void Load(GameObject manager) { }

			public override void Load(GameObject manager, AlertDialog alertDialog) { }
		}

		[Serializable]
		public class ObveZa : AdAndroidJavaObject
		{
			public ObveZa(AdController.AdType adType) : base(adType) { }

			public ObveZa(AdController.AdType adType, string url) : base(adType)
			{
				this.Url = url;
			}

			public string Url { get; private set; }

			protected override string Icon { get { return string.Empty; } }

			protected override string Bunner { get { return string.Empty; } }

			protected override string Rectangle { get { return string.Empty; } }

			protected override string Interstitial { get { return string.Empty; } }

			protected override string Dialog { get { return "AlertDialogDefault"; } }

			public override void Load(GameObject manager, int left, int top, int right, int bottom) { }

			public override void Load(GameObject manager) { }

			public override void Load(GameObject manager, AlertDialog alertDialog)
			{
				if (alertDialog == null || AdManager.AdInfomationData == null) {
					return;
				}

				if (string.IsNullOrEmpty(Url) && alertDialog.neutralButton != null && !string.IsNullOrEmpty(alertDialog.neutralButton.text)) {
					alertDialog.neutralButton.text = string.Empty;
				}

				Load
				(
					manager
					,
					alertDialog
					,
					null
				);
			}

			public override void Show()
			{
				switch (this.AdType) {
					case AdType.Bunner:
						break;
					case AdType.Icon:
						break;
					case AdType.Interstitial:
						if (string.IsNullOrEmpty(Url)) {
							return;
						}

						Debug.Log("WWWWWWWWWWWWWWWWWWWWWW : Url : " + Url);

						Application.OpenURL(Url);

						break;
					case AdType.Dialog:
						base.Show();
						break;
					case AdType.Rectangle:
						break;
				}
			}
		}
	}
}
