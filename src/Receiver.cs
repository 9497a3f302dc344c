/*
 * Declares the shapes of the JSON replies that Service reads through GetJson, and each reply type
 * extends Common. Setting device_id while a reply is read also hands the id to Utility.DeviceId
 * the first time a non-empty one arrives, so later requests send it. The read-only properties turn
 * integer flags and field checks into booleans for callers.
 */
using UnityEngine;

using JsonFx.Json;

public class Receiver {

	[System.Serializable]
	public class Common {
		public string	device_id {								//	端末ID
			get { return deviceId; }
			// Stores the value, then copies it to Utility.DeviceId only while that is still empty,
			// so a device id already held is not replaced.
			set {
				deviceId = value;
				if (!string.IsNullOrEmpty (device_id) && string.IsNullOrEmpty (Utility.DeviceId)) {
					Utility.DeviceId = device_id;
				}
			}
		}
		public bool		eof;

		private string	deviceId;
	}

	[System.Serializable]
	public class UserStatus : Common {
		public int		user_id;								//	ユーザID
		public string	country_code;							//	国コード 端末から取得
		public string	user_name;								//	ユーザ名
		public int		icon_id;								//	アイコン番号
		public int		user_level;								//	Playerレベル
		public int		user_state01;
		public int		user_state02;
		public int		user_state03;
		public int		user_state04;
		public int		user_state05;
		public int		user_state06;
		public int		user_state07;
		public int		user_state08;
		public int		user_state09;
		public int		user_state10;
		public int		invitation_flag;
		public int		invitation_num;
		public int		app_ver;								//	アプリバージョン
		public string	resistered_id;							//	Android/iPhone ID(30文字)
		public string	comment;								//	ユーザコメント
		public int		login_bonus_count;						//	前回ログインから連続日数(0を含めないように登録する)
		public int		login_bonus_count2;						//	前々回ログインから連続日数(0を含めないように登録する)
		public string	user_achieve;
		public string	user_items;
		/// <summary>
		/// Summed with stage_extra_total for the leaderboard score; on its own it raises the local
		/// default stage at startup and gates the local stage achievements.
		/// </summary>
		public int		stage_current;							//	現在のステージ
		public int		stage_extra_total;						//  拡張ステージを含む現在のステージ

		public int		invitationFlag;
	}

	[System.Serializable]
	public class UserStageCategory : Common {
		public Data[] categoryList = null;
		
		[System.Serializable]
		public class Data {
			public int		id;
			public string 	name;

			/// <summary>
			/// The empty constructor lets the JSON reader create entries; the other one builds
			/// entries in code.
			/// </summary>
			public Data() {
				
			}

			public Data(int id, string name) {
				this.id = id;
				this.name = name;
			}
		}
	}

	[System.Serializable]
	public class UserStageList : Common {
		public Data[] stageList;

		[System.Serializable]
		public class Data {
			public int		stageId;
			public int		userId;
			public int		iconId;
			public int		evaluation;
			public int		myEvaluation;
			public int 		favoriteFlg;
			
			public int		clearFlg;
			public int		tryFlg;
			public int		isEntryUser;

			public string	difficulty;
			public string	userName;
			public string	countryCode;
			/// <summary>
			/// A string here, unlike the integer playCount in ProduceStage.Data.
			/// </summary>
			public string	playCount;
			public string	insertDatetime;
			public string 	updateDatetime;
		}
	}

	[System.Serializable]
	public class ProduceStage : Common {
		public Data[] stageList;

		[System.Serializable]
		public class Data {
			public int		stageNo;
			public int		stageH;
			public int		stageW;
			public float	rating;
			public int		playCount;
			public int		clearCount;
			public int		favorites;

			public int stageId;
			public int userId;
			public int deleteFlg;

			public string insertDate;
			public string updateDatetime;
			public string problem;
			public string problemInfo;

			/// <summary>
			/// A deleteFlg of 0 means public; any other value counts as not public.
			/// </summary>
			public bool PublicStatus { get { return deleteFlg == 0; } }
		}
	}

	[System.Serializable]
	public class UserStageInfomation : Common {
		public Data stageInfo;

		/// <summary>
		/// True only when the reply holds a stage with positive stage and user ids and non-empty
		/// insert date, update date and problem; e.g. a stageId of 0 makes it false.
		/// </summary>
		public bool Success 		{ get { return stageInfo != null && stageInfo.stageId > 0 && stageInfo.userId > 0 && !string.IsNullOrEmpty(stageInfo.insertDate) && !string.IsNullOrEmpty(stageInfo.updateDatetime) && !string.IsNullOrEmpty(stageInfo.problem); } }
		/// <summary>
		/// Null-safe: a reply without stageInfo reads as not public.
		/// </summary>
		public bool PublicStatus 	{ get { return stageInfo != null && stageInfo.deleteFlg == 0; } }

		[System.Serializable]
		public class Data {
			public int stageId;
			public int userId;

			public string insertDate;
			public string updateDatetime;
			public string problem;

			public int deleteFlg;
		}

	}

	[System.Serializable]
	public class StageInfomation : Common {
		public Data stageInfo;

		public class Data {
			public int stageId;
			public int userId;

			public string insertDatetime;
			public string updateDatetime;

			public int iconId;

			public string userName;
			public string difficulty;

			public float evaluation;

			public string playCount;

			public int myEvaluation;

			public int favoriteFlg;
			public int clearFlg;
			public int tryFlg;

			public string problem;

			/// <summary>
			/// Each flag counts only when it is exactly 1, so 0 or any other value reads as false.
			/// </summary>
			public bool Favorite	{ get { return favoriteFlg == 1; } }
			public bool Clear		{ get { return clearFlg == 1; } }
			public bool Try			{ get { return tryFlg == 1; } }
		}
	}
}
