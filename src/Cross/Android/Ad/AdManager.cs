/*
 * Keeps a process-wide ad table that is fetched from a server as JSON, cached in static fields and
 * shared by every static method of this singleton. Once a table has been parsed, it is also saved
 * to PlayerPrefs as comma-separated text, and that saved copy becomes the fallback when a later
 * fetch fails or finishes without a table. Callers either ask for the entry with a given id
 * (GetAdStatus, which loads first) or ask Judge to draw one of five weighted outcomes from the
 * cached table. Judge never loads, so it only sees a table after LoadAdTable has filled the cache.
 * Registered AdControllers are kept in a static list, and the private notifiers forward load, show
 * and close events to the controller whose Id matches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Cross.Android.Ad
{
	/// <summary>
	/// 広告システム
	/// </summary>
	public class AdManager : Singleton<AdManager>
	{
		/// <summary>
		/// 広告テーブルを更新するか
		/// </summary>
		private const bool UpdateAdTable = false;

		/// <summary>
		/// 広告テーブルの保存キー
		/// </summary>
		public const string OldAdTableKey = "Cross.AdManager.OldAdTableKey";

		#region pulic area

		#region variable

		/// <summary>
		/// AdManagerの情報
		/// </summary>
		public static AdInfomation AdInfomationData
		{
			get
			{
				// Returns null instead of throwing while no singleton instance exists.
				if (Instance == null) { return null; }
				return Instance.adInfomation;
			}
		}

		/// <summary>
		/// AdManagerのGameObject
		/// </summary>
		public static GameObject GameObject
		{
			get
			{
				// Same null guard as AdInfomationData.
				if (Instance == null) { return null; }
				return Instance.gameObject;
			}
		}

		/// <summary>
		/// 広告情報をロード完了しているか
		/// </summary>
		public static bool IsLoaded
		{
			// Also true when the table came from the PlayerPrefs fallback rather than the server.
			get { return adTable != null; }
		}

		/// <summary>
		/// 広告テーブルのロード後コール
		/// </summary>
		public static Action<AdTable> StartExecute { get; set; }

		/// <summary>
		/// サーバーと通信できたかどうか(全体)
		/// </summary>
		public static bool IsConnect { get; set; }

		#endregion variable

		#region monobehaviour

		/// <summary>
		/// エディタ上でのエディットが変更された時にコールされます。
		/// </summary>
		private void OnValidate()
		{
			// Guards both levels because the serialized data may be unset while the inspector is
			// being edited.
			if (adInfomation == null) { return; }
			if (adInfomation.gameFeat == null) { return; }
			adInfomation.gameFeat.OnValidate();
		}

		/// <summary>
		/// 開始関数
		/// </summary>
		private void Start()
		{
			// Starts a load at startup; StartExecute is read when the load completes, so it only
			// needs to be assigned before then.
			LoadAdTable((AdTable adTable) =>
			{
				// The table passed here can be null, for example when the fetch callback receives
				// no operation.
				if (StartExecute != null) { StartExecute(adTable); }
			});
		}

		#endregion monobehaviour

		#region static

		/// <summary>
		/// 国コード
		/// </summary>
		public static string CountryCode
		{
			// Used by GetAdStatus to choose between the base entry and the +1000 entry.
			get { return Utility.CountryCode; }
		}

		/// <summary>
		/// 旧データ
		/// </summary>
		public static AdTable OldAdTable
		{
			get
			{
				// Once parsed, the table stays in oldAdTable and PlayerPrefs is not read again by
				// this getter.
				if (oldAdTable == null)
				{
					// A missing key and an empty saved string both mean that no fallback table
					// exists.
					string text = PlayerPrefs.GetString(OldAdTableKey, string.Empty);

					// データ無効な値
					if (string.IsNullOrEmpty(text)) { return null; }
					// StringSplitOptions.None keeps empty fields, so empty string columns still
					// occupy their slots and the 12-field stride stays aligned.
					string[] fields = text.Split(new string[] { "," }, StringSplitOptions.None);


					// データ無効な値
					if (fields == null || fields.Length <= 0) { return null; }

					// データ取得
					AdTable table = new AdTable();
					// Each record is 12 consecutive fields; integer division drops a trailing
					// partial record, e.g. 25 fields give 2 records and the last field is ignored.
					table.list = new AdTable.Status[fields.Length / 12];
					int currentIndex = 0;

					// Fields are consumed in the same order the setter writes them: id, active,
					// state01 to state05, then string01 to string05.
					for (int i = 0, length = table.list.Length; i < length; i++)
					{
						int id = 0;
						int active = 0;
						int state01 = 0;
						int state02 = 0;
						int state03 = 0;
						int state04 = 0;
						int state05 = 0;
						string string01 = string.Empty;
						string string02 = string.Empty;
						string string03 = string.Empty;
						string string04 = string.Empty;
						string string05 = string.Empty;

						// A break here leaves this slot and every later slot of table.list null;
						// readers skip null entries.
						if (fields.Length <= currentIndex) { break; }
						// int.TryParse leaves 0 in the out value when the text is not a number.
						int.TryParse(fields[currentIndex], out id);
						currentIndex++;

						if (fields.Length <= currentIndex) { break; }
						int.TryParse(fields[currentIndex], out active);
						currentIndex++;

						if (fields.Length <= currentIndex) { break; }
						int.TryParse(fields[currentIndex], out state01);
						currentIndex++;

						if (fields.Length <= currentIndex) { break; }
						int.TryParse(fields[currentIndex], out state02);
						currentIndex++;

						if (fields.Length <= currentIndex) { break; }
						int.TryParse(fields[currentIndex], out state03);
						currentIndex++;

						if (fields.Length <= currentIndex) { break; }
						int.TryParse(fields[currentIndex], out state04);
						currentIndex++;

						if (fields.Length <= currentIndex) { break; }
						int.TryParse(fields[currentIndex], out state05);
						currentIndex++;

						if (fields.Length <= currentIndex) { break; }
						string01 = fields[currentIndex];
						currentIndex++;

						if (fields.Length <= currentIndex) { break; }
						string02 = fields[currentIndex];
						currentIndex++;

						if (fields.Length <= currentIndex) { break; }
						string03 = fields[currentIndex];
						currentIndex++;

						if (fields.Length <= currentIndex) { break; }
						string04 = fields[currentIndex];
						currentIndex++;

						if (fields.Length <= currentIndex) { break; }
						string05 = fields[currentIndex];
						currentIndex++;

						// A record is only created after all 12 fields have been read.
						table.list[i] = new AdTable.Status(id, active, state01, state02, state03, state04, state05, string01, string02, string03, string04, string05);
					}
					// The parsed result is cached even if some slots are null.
					oldAdTable = table;
				}
				return oldAdTable;
			}
			set
			{
				// A null or empty table clears the saved text, which the getter then reads back as
				// no table.
				if (value == null || value.list == null || value.list.Length <= 0) {
					PlayerPrefs.SetString(OldAdTableKey, string.Empty);
					PlayerPrefs.Save();
					return;
				}
				// Each non-null record appends 12 values, each followed by a comma, e.g. id 5,
				// active 1, state01 10, other states 0 and empty strings give
				// "5,1,10,0,0,0,0,,,,,," before trimming.
				string text = string.Empty;
				for (int i = 0, length = value.list.Length; i < length; i++)
				{
					// Null records are left out entirely rather than written as empty fields.
					if (value.list[i] == null) { continue; }
					text += value.list[i].id.ToString() + ",";
					text += value.list[i].active.ToString() + ",";
					text += value.list[i].state01.ToString() + ",";
					text += value.list[i].state02.ToString() + ",";
					text += value.list[i].state03.ToString() + ",";
					text += value.list[i].state04.ToString() + ",";
					text += value.list[i].state05.ToString() + ",";
					text += value.list[i].string01 + ",";
					text += value.list[i].string02 + ",";
					text += value.list[i].string03 + ",";
					text += value.list[i].string04 + ",";
					text += value.list[i].string05 + ",";
				}
				// Drops the final comma so the field count is an exact multiple of 12 (11 commas
				// per record in the example above).
				text = text.Remove(text.Length - 1, 1);

				PlayerPrefs.SetString(OldAdTableKey, text);
				PlayerPrefs.Save();
			}
		}

		/// <summary>
		/// 広告情報の状態を直でロードする
		/// </summary>
		/// <param name="setting">広告情報</param>
		/// <param name="result">返却値</param>
		public static void GetAdStatus(AdSetting setting, Action<AdTable.Status> result)
		{
			// The enum value is used directly as the entry id.
			GetAdStatus((int)setting, result);
		}

		/// <summary>
		/// 広告情報の状態を直でロードする
		/// </summary>
		/// <param name="setting">広告情報</param>
		/// <param name="result">返却値</param>
		public static void GetAdStatus(int setting, Action<AdTable.Status> result)
		{
			// インスタンスがない
			if (Instance == null) { return; }

			// The callback can run later, after the table is fetched, or right away if it is
			// already cached.
			LoadAdTable((AdTable adTable) =>
			{
				if (result != null)
				{
					// With no table or an empty list, result is never invoked.
					if (adTable != null && adTable.list != null && adTable.list.Length > 0)
					{
						AdTable.Status status = null;
						// The first non-null entry with a matching id wins; later duplicates are
						// ignored.
						for (int i = 0, length = adTable.list.Length; i < length; i++)
						{
							if (adTable.list[i] == null) { continue; }
							if (adTable.list[i].id == setting)
							{
								status = adTable.list[i];
								break;
							}
						}

						// 日本以外
						if (CountryCode.ToLower() != Cross.CountryCode.JP.ToString().ToLower())
						{
							// 違う国
							for (int i = 0, length = adTable.list.Length; i < length; i++)
							{
								// Outside Japan (the country code is compared with JP ignoring
								// case), an entry with id setting + 1000 replaces the base match,
								// e.g. setting 3 with entries 3 and 1003 yields 1003; if there is
								// no +1000 entry, the base match is kept.
								if (adTable.list[i] == null) { continue; }
								if (adTable.list[i].id == (setting + 1000))
								{
									status = adTable.list[i];
									break;
								}
							}
						}

						// When neither id matches, result is not called at all, so callers must
						// not wait on it.
						if (status != null) { result(status); }
					}
				}
			});
		}

		/// <summary>
		/// 広告情報のロード
		/// </summary>
		/// <param name="result">返却値</param>
		public static void LoadAdTable(Action<AdTable> result)
		{
			// 直読
			if (Instance != null && adTable != null && result != null)
			{
				// The cache is only served when an instance exists and a callback was given;
				// otherwise a network fetch starts even if a table is cached.
				result(adTable);
				return;
			}

			// 通信
			LoadAdTable((JsonOperation jm) =>
			{
				// 通信不可
				if (jm == null)
				{
					// A null operation is treated as no connection, and the caller receives null
					// without the fallback being applied here.
					IsConnect = false;
					if (result != null) { result(null); }
				}
				else
				{
					// 取得
					try
					{
						// Parse exceptions are swallowed, so adTable keeps whatever value it had
						// before.
						adTable = jm.GetJson<AdTable>();
					}
					catch { }
					// IsConnect reflects whether any table is now cached after the parse attempt.
					IsConnect = (adTable != null);

					// 旧テーブル保持
					// Only a parsed table replaces the saved copy, which stays as the fallback otherwise.
					if (IsConnect) {
						try { OldAdTable = adTable; }
						catch { }
					}

					// Receives null when parsing failed and nothing was cached before.
					if (result != null) { result(adTable); }
				}
			}, (JsonOperation jm) =>
			{
				// The failure callback only falls back while nothing is cached, so a table that is
				// already loaded is never replaced by the saved copy.
				if (adTable == null)
				{
					IsConnect = false;
					adTable = OldAdTable;	// 旧テーブル取得
					if (result != null) { result(adTable); }
				}
			}
			, (JsonOperation jm) =>
			{
				// Same fallback as the failure callback; if the failure callback already filled
				// the cache, this one does nothing.
				if (adTable == null)
				{
					IsConnect = false;

					adTable = OldAdTable;	// 旧テーブル取得
					if (result != null) { result(adTable); }
				}
			});
		}

		/// <summary>
		/// 広告テーブルをロードする
		/// </summary>
		/// <param name="success">成功</param>
		/// <param name="failure">失敗</param>
		/// <param name="finally">実行後</param>
		/// <returns>処理</returns>
		public static void LoadAdTable(Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			// The three callbacks are handed to JsonManager as success, failure and finally.
			JsonOperation operation = JsonManager.Create("http://203.0.113.10:8080/onedrawcustomweb/rest/ad/loadAdTable2", success, failure, @finally, new string[] { "a", "a" });
			if (operation == null) { return; }
			// If Create returns null, the request is never started and this method sets no state.
			operation.Start();
		}

		/// <summary>
		/// 広告テーブルの条件を満たしているか
		/// </summary>
		/// <param name="setting">状態</param>
		/// <param name="result">結果</param>
		public static void Judge(AdSetting setting, Action<int, AdTable.Status> result)
		{
			Judge((int)setting, result);
		}

		/// <summary>
		/// 広告テーブルの条件を満たしているか
		/// </summary>
		/// <param name="setting">状態</param>
		/// <param name="result">結果</param>
		public static void Judge(int setting, Action<int, AdTable.Status> result)
		{
			// Works only on the cached table; the caller must have loaded it first. The first
			// argument is the outcome: 0 means nothing is shown, 1 to 5 select a state slot.
			if (adTable == null || adTable.list == null)
			{
				result(0, null);
				return;
			}

			// Linear search with the same first-match rule as GetAdStatus, but without the
			// country-specific +1000 override.
			AdTable.Status status = null;
			for (int i = 0, length = adTable.list.Length; i < length; i++)
			{
				if (adTable.list[i] == null) { continue; }
				if (adTable.list[i].id == setting)
				{
					status = adTable.list[i];
					break;
				}
			}

			// Outcome 0 with a null status means there is no table or no entry with that id.
			if (status == null)
			{
				result(0, null);
				return;
			}

			// 活動中でなければ表示しない
			if (status.active == 0)
			{
				// An inactive entry is still returned, so the caller can tell inactive apart from
				// missing.
				result(0, status);
				return;
			}

			// The states act as percentages out of 100, drawn in order from state01 to state05;
			// non-positive states are skipped and take no share.
			int max = 100;
			if (status.state01 > 0)
			{
				// Random.Range with int arguments excludes max, so this hits with probability
				// stateN/max; because max shrinks by each missed share, every slot ends up with an
				// overall chance of stateN/100.
				if (UnityEngine.Random.Range(0, max) < status.state01)
				{
					result(1, status);
					return;
				}
				else
				{
					// Example: state01 20 and state02 30 give slot 1 a 20% chance; otherwise max
					// is 80 and slot 2 hits with 30/80, i.e. 30% overall, leaving 50% for outcome
					// 0.
					max -= status.state01;
				}
			}
			if (status.state02 > 0)
			{
				if (UnityEngine.Random.Range(0, max) < status.state02)
				{
					result(2, status);
					return;
				}
				else
				{
					max -= status.state02;
				}
			}
			if (status.state03 > 0)
			{
				if (UnityEngine.Random.Range(0, max) < status.state03)
				{
					result(3, status);
					return;
				}
				else
				{
					max -= status.state03;
				}
			}
			if (status.state04 > 0)
			{
				if (UnityEngine.Random.Range(0, max) < status.state04)
				{
					result(4, status);
					return;
				}
				else
				{
					max -= status.state04;
				}
			}
			if (status.state05 > 0)
			{
				if (UnityEngine.Random.Range(0, max) < status.state05)
				{
					result(5, status);
					return;
				}
				else
				{
					max -= status.state05;
				}
			}
			// The remaining probability, 100 minus the sum of the positive states, yields outcome
			// 0 with the active status.
			result(0, status);
		}

		/// <summary>
		/// 広告コントローラーの登録
		/// </summary>
		/// <param name="adController">広告コントローラー</param>
		public static void RegisterAdController(AdController adController)
		{
			if (adController == null) { return; }
			// Recreates the list if it has been cleared to null.
			if (AdManager.adController == null) { AdManager.adController = new List<AdController>(); }
			List<AdController> adControllerList = AdManager.adController;
			// Iterates backwards so RemoveAt does not shift entries that are still to be visited.
			for (int i = adControllerList.Count - 1; i >= 0; i--)
			{
				if (adControllerList[i] == null) { adControllerList.RemoveAt(i); continue; }
				// An already registered controller is not added twice; the return also stops the
				// null purge at that point.
				if (adControllerList[i] == adController) { return; }
			}
			adControllerList.Add(adController);
		}

		#endregion static

		#region nonstatic

		/// <summary>
		/// ロード成功通知
		/// </summary>
		/// <param name="id">識別ID</param>
		private void LoadSuccess(string id)
		{
			// Only the first registered controller with a matching Id is notified; later
			// controllers with the same Id are not.
			if (adController == null) { return; }
			for (int i = 0, length = adController.Count; i < length; i++)
			{
				if (adController[i] == null) { continue; }
				if (adController[i].Id == id)
				{
					adController[i].NotifyLoad(true);
					break;
				}
			}
		}

		/// <summary>
		/// ロード失敗通知
		/// </summary>
		/// <param name="id">識別ID</param>
		private void LoadFailure(string id)
		{
			// Same first-match lookup as LoadSuccess, passing false to NotifyLoad.
			if (adController == null) { return; }
			for (int i = 0, length = adController.Count; i < length; i++)
			{
				if (adController[i] == null) { continue; }
				if (adController[i].Id == id)
				{
					adController[i].NotifyLoad(false);
					break;
				}
			}
		}

		/// <summary>
		/// 表示
		/// </summary>
		/// <param name="id">識別ID</param>
		private void Show(string id)
		{
			// Same first-match lookup by Id, calling NotifyShow.
			if (adController == null) { return; }
			for (int i = 0, length = adController.Count; i < length; i++)
			{
				if (adController[i] == null) { continue; }
				if (adController[i].Id == id)
				{
					adController[i].NotifyShow();
					break;
				}
			}
		}

		/// <summary>
		/// クローズ
		/// </summary>
		/// <param name="id">識別ID</param>
		private void Close(string id)
		{
			// Same first-match lookup by Id, calling NotifyClose.
			if (adController == null) { return; }
			for (int i = 0, length = adController.Count; i < length; i++)
			{
				if (adController[i] == null) { continue; }
				if (adController[i].Id == id)
				{
					adController[i].NotifyClose();
					break;
				}
			}
		}

		/// <summary>
		/// 全ての広告表示を閉じる
		/// </summary>
		public static void CloseAll()
		{
			if (adController == null || adController.Count <= 0) { return; }

			// Unlike the notifiers, this calls Close on every non-null registered controller.
			for (int i = 0, length = adController.Count; i < length; i++)
			{
				if (adController[i] == null) { continue; }
				adController[i].Close();
			}
		}

		#endregion nonstatic

		#endregion public area

		#region private area

		#region variable

		/// <summary>
		/// AdManagerの情報
		/// </summary>
		[SerializeField]
		private AdInfomation adInfomation;

		private static Action<AdTable> fm;

		/// <summary>
		/// Shared cache of the current table: it is null until a fetch parses one or the saved copy
		/// is used as the fallback, and IsLoaded, Judge and the cached path of LoadAdTable all read
		/// it.
		/// </summary>
		private static AdTable adTable = null;
		/// <summary>
		/// Registered controllers, matched by Id in the notifiers; it can contain null entries,
		/// which RegisterAdController removes.
		/// </summary>
		private static List<AdController> adController = new List<AdController>();
		/// <summary>
		/// Lazily parsed copy of the table saved in PlayerPrefs, filled by the OldAdTable getter.
		/// </summary>
		private static AdTable oldAdTable = null;

		#endregion variable

		/// <summary>
		/// AdManagerの情報
		/// </summary>
		[Serializable]
		public class AdInfomation
		{
			/// <summary>
			/// メディエーションの広告情報
			/// </summary>
			public Mediation mediation = new Mediation();
			/// <summary>
			/// AdMobの広告情報
			/// </summary>
			public AdMob adMob = new AdMob();
			/// <summary>
			/// nendの広告情報
			/// </summary>
			public Nend nend = new Nend();
			/// <summary>
			/// Asterの広告情報
			/// </summary>
			public Aster aster = new Aster();
			/// <summary>
			/// GameFeatの広告情報
			/// </summary>
			public GameFeat gameFeat = new GameFeat();
			/// <summary>
			/// DirectTapの広告情報
			/// </summary>
			public DirectTap directTap = new DirectTap();

			/// <summary>
			/// エディタ上でのエディットが変更された時にコールされます。
			/// </summary>
			public void OnValidate()
			{
			}

			/// <summary>
			/// メディエーションの広告情報
			/// </summary>
			[Serializable]
			public class Mediation
			{
				/// <summary>
				/// バナー
				/// </summary>
				public Banner banner = new Banner();

				/// <summary>
				/// バナー
				/// </summary>
				[Serializable]
				public class Banner
				{
					/// <summary>
					/// 広告設定
					/// </summary>
					public string adUnitId = string.Empty;
				}
			}

			/// <summary>
			/// AdMobの広告情報
			/// </summary>
			[Serializable]
			public class AdMob
			{
				/// <summary>
				/// インタースティシャル
				/// </summary>
				public Interstitial interstitial = new Interstitial();

				/// <summary>
				/// ダイアログ
				/// </summary>
				public Dialog dialog = new Dialog();

				/// <summary>
				/// インタースティシャル
				/// </summary>
				[Serializable]
				public class Interstitial
				{
					/// <summary>
					/// 広告ユニットID
					/// </summary>
					public string adUnitId = string.Empty;
				}

				/// <summary>
				/// ダイアログ
				/// </summary>
				[Serializable]
				public class Dialog
				{
					/// <summary>
					/// 広告ユニットID
					/// </summary>
					public string adUnitId = string.Empty;

					/// <summary>
					/// バナーサイズ
					/// </summary>
					public Size size = Size.MediumRectangle;
				}

				/// <summary>
				/// AdMobの大きさ
				/// </summary>
				public enum Size
				{
					/// <summary>
					/// 標準バナー
					/// </summary>
					Banner,
					/// <summary>
					/// 中型レクタングル(Dialog推奨サイズ)
					/// </summary>
					MediumRectangle,
					/// <summary>
					/// フルサイズバナー
					/// </summary>
					FullBanner,
					/// <summary>
					/// リーダーボードサイズ
					/// </summary>
					Leaderboad,
					/// <summary>
					/// スマートバナー
					/// </summary>
					SmartBanner,
				}
			}

			/// <summary>
			/// nendの広告情報
			/// </summary>
			[Serializable]
			public class Nend
			{
				/// <summary>
				/// アイコンバナー
				/// </summary>
				public Icon icon = new Icon();

				/// <summary>
				/// インタースティシャル
				/// </summary>
				public Interstitial interstitial = new Interstitial();

				/// <summary>
				/// ダイアログ
				/// </summary>
				public Dialog dialog = new Dialog();

				/// <summary>
				/// アイコンバナー
				/// </summary>
				[Serializable]
				public class Icon
				{
					/// <summary>
					/// APIキー
					/// </summary>
					public string apiKey;

					/// <summary>
					/// スポットID
					/// </summary>
					public int spotID;
				}

				/// <summary>
				/// インタースティシャル
				/// </summary>
				[Serializable]
				public class Interstitial
				{
					/// <summary>
					/// APIキー
					/// </summary>
					public string apiKey;

					/// <summary>
					/// スポットID
					/// </summary>
					public int spotID;
				}

				/// <summary>
				/// ダイアログ
				/// </summary>
				[Serializable]
				public class Dialog
				{
					/// <summary>
					/// APIキー
					/// </summary>
					public string apiKey;

					/// <summary>
					/// スポットID
					/// </summary>
					public int spotID;
				}
			}

			/// <summary>
			/// Asterの広告情報
			/// </summary>
			[Serializable]
			public class Aster
			{
				/// <summary>
				/// アイコンバナー
				/// </summary>
				public Icon icon = new Icon();

				/// <summary>
				/// アイコンバナー
				/// </summary>
				[Serializable]
				public class Icon
				{
					/// <summary>
					/// メディアコード
					/// </summary>
					public string mediaCode = string.Empty;
				}
			}

			/// <summary>
			/// GameFeatの広告情報
			/// </summary>
			[Serializable]
			public class GameFeat
			{
				/// <summary>
				/// AndroidManifest
				/// </summary>
				[SerializeField]
				private TextAsset androidManifest;

				/// <summary>
				/// 媒体ID
				/// </summary>
				[SerializeField]
				private string siteId = string.Empty;

				/// <summary>
				/// アイコンバナー
				/// </summary>
				public Icon icon = new Icon();

				/// <summary>
				/// インタースティシャル
				/// </summary>
				public Interstitial interstitial = new Interstitial();

				/// <summary>
				/// エディタ上でのエディットが変更された時にコールされます。
				/// </summary>
				public void OnValidate()
				{
				}

				/// <summary>
				/// アイコンバナー
				/// </summary>
				[Serializable]
				public class Icon
				{
					/// <summary>
					/// 更新インターバル
					/// </summary>
					public int span = 30;
				}

				/// <summary>
				/// インタースティシャル
				/// </summary>
				[Serializable]
				public class Interstitial
				{
				}
			}

			/// <summary>
			/// DirectTapの広告情報
			/// </summary>
			[Serializable]
			public class DirectTap
			{
				/// <summary>
				/// アイコンバナー
				/// </summary>
				public Icon icon = new Icon();

				/// <summary>
				/// アイコンバナー
				/// </summary>
				[Serializable]
				public class Icon
				{
					/// <summary>
					/// アプリコード
					/// </summary>
					public string appCode;
				}
			}
		}

		#endregion private area
	}
}
