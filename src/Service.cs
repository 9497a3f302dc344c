/*
 * Wraps each server request as a static call. The method builds a JsonOperation with
 * JsonManager.Create from the base address plus a page path, a flat array of alternating parameter
 * names and values, and the caller's callbacks, then starts it when Create returns one. Every
 * request sends the device id from Utility.DeviceId. Overloads with typed callbacks wrap them,
 * parsing the reply with GetJson on success and passing null on failure. LoadUserStatus also keeps
 * the last status it read, when given a callback, for other code such as
 * GooglePlayGamesInitialize.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using JsonFx.Json;

using Cross;

/// <summary>
/// 
/// 各HTTPサーバへの通信関数をまとめたクラス
///
/// </summary>
public class Service
{
	#region Header
	/// <summary>
	/// Base address; each request joins it with one of the page paths below.
	/// </summary>
	private const string		SERVER = "http://203.0.113.10:8080/onedrawweb/";	//	サーバurl.

	private const string		PAGE_USER_INIT					= "rest/user/updateUserStatus";			//	ユーザー状態情報の取得.
	private const string		PAGE_USER_STAGE_CATEGORY		= "rest/stage/loadCategoryList";		//	ユーザー作成ステージのカテゴリー一覧.
	private const string		PAGE_USER_STAGE_LIST			= "rest/stage/loadStageList";			//	ユーザー作成ステージの一覧.
	private const string		PAGE_USER_PRODUCE_STAGE_LIST	= "rest/stage/loadUserStageList";		//	ユーザー自作ステージの一覧.
	private const string 		PAGE_USER_STAGE_CREATE			= "rest/stage/updateUserStage";			//	ユーザー自作ステージの登録.
	private const string		PAGE_STAGE_INFORMATION			= "rest/stage/loadStageInfo";			//	ステージ情報の閲覧.
	private const string		PAGE_STAGE_RESULT_INFORMATION	= "rest/stage/updateStageResult";		//	プレイ状態の登録.
	private const string		PAGE_LOCAL_STAGE_RESULT_INFORMATION	= "rest/stage/updateLocalStageResult";		//	ローカルステージのプレイ状態の登録.
	private const string		PAGE_USER_LOGIN					= "rest/history/insertUserLogin";		//	ユーザのゲーム起動記録.
	private const string		PAGE_PICKUP_STAGE_LIST			= "rest/stage/loadPickUpStageList";		//	ピックアップステージ一覧を取得.
	#endregion Header

	/// <summary>
	/// Last status read by LoadUserStatus; null until a load with a callback succeeds.
	/// </summary>
	public static Receiver.UserStatus UserStatus { get { return userStatus; } }

	private static Receiver.UserStatus userStatus = null;

	/// <summary>
	/// Adapts a parameterless callback, which runs on failure too because the inner callback
	/// ignores the status it gets.
	/// </summary>
	public static void LoadUserStatus(System.Action result) {
		LoadUserStatus((Receiver.UserStatus us) => {
			result();
		});
	}

	/// <summary>
	/// Reads the user's status from the same page the update methods post to, sending only the
	/// device id.
	/// </summary>
	public static void LoadUserStatus(System.Action<Receiver.UserStatus> result)
	{
		System.Action<JsonOperation> jsonSuccess = (JsonOperation jos) => {
			// The null check comes before the cache write, so a call without a callback does not
			// refresh UserStatus.
			if(result == null) {
				return;
			}

			Receiver.UserStatus status = jos.GetJson<Receiver.UserStatus>();
			userStatus = status;
			
			result(status);
		};
		
		System.Action<JsonOperation> jsonFailure = (JsonOperation jos) => {
			if(result != null) {
				// Failure reports null and leaves the cached status unchanged.
				result(null);
			}
		};
		
		// The param array alternates name and value; here it holds a single pair.
		JsonOperation jsonOperation = JsonManager.Create(
			url:		SERVER + PAGE_USER_INIT,
			success:	jsonSuccess,
			failure:	jsonFailure,
			@finally:	null,
			param:		new string[] {
				"device_id", Utility.DeviceId
			}
		);
		
		// When Create returns null no request is started.
		if(jsonOperation != null) {
			jsonOperation.Start ();
		}
	}

	/// <summary>
	/// ユーザーステータスの更新をする
	/// </summary>
	public static void UpdateUserStatus(
		string			user_pass,
		string			country_code,
		string			user_name,
		int				icon_id,
		int				user_level,
		int				user_state01,
		int				user_state02,
		int				user_state03,
		int				user_state04,
		int				user_state05,
		int				app_ver,
		string			model,
		string			comment,
		System.Action<JsonOperation> success,
		System.Action<JsonOperation> failure,
		System.Action<JsonOperation> @finally
	)
	{
		// Sends the profile fields to the user status page; integers go as decimal strings, and
		// the device id comes from Utility rather than from the arguments.
		JsonOperation jsonOperation = JsonManager.Create(
			url:		SERVER + PAGE_USER_INIT,
			success:	success,
			failure:	failure,
			@finally:	@finally,
			param:		new string[] {
							"device_id", 		Utility.DeviceId,
							"country_code",		country_code,
							"user_name", 		user_name,
							"icon_id",			icon_id.ToString(),
							"user_level",		user_level.ToString(),
							"user_state01",		user_state01.ToString(),
							"user_state02",		user_state02.ToString(),
							"user_state03",		user_state03.ToString(),
							"user_state04",		user_state04.ToString(),
							"user_state05",		user_state05.ToString(),
							"app_ver",			app_ver.ToString(),
							"model",			model,
							"comment",			comment
		});
		
		if(jsonOperation != null) {
			jsonOperation.Start();
		}
	}

	/// <summary>
	/// ユーザーステータスの更新をする
	/// </summary>
	public static void RegisterUserStatus(
		string			user_name,
		int				icon_id,
		System.Action<JsonOperation> success,
		System.Action<JsonOperation> failure = null,
		System.Action<JsonOperation> @finally = null
	)
	{
		// Posts only name and icon, plus the country from Utility.CountryCode, to the same status
		// page.
		JsonOperation jsonOperation = JsonManager.Create(
			url:		SERVER + PAGE_USER_INIT,
			success:	success,
			failure:	failure,
			@finally:	@finally,
			param:		new string[] {
							"device_id", 		Utility.DeviceId,
							"country_code",		Utility.CountryCode,
							"user_name", 		user_name,
							"icon_id",			icon_id.ToString()
		});
		
		if(jsonOperation != null) {
			jsonOperation.Start();
		}
	}

	/// <summary>
	/// ユーザー作成ステージのカテゴリー一覧.
	/// </summary>
	public static void LoadCategoryList(
		System.Action<JsonOperation> success,
		System.Action<JsonOperation> failure,
		System.Action<JsonOperation> @finally
	)
	{
		// Sends only the device id; the raw operation is handed to the callbacks.
		JsonOperation jsonOperation = JsonManager.Create(
			url:		SERVER + PAGE_USER_STAGE_CATEGORY,
			success:	success,
			failure:	failure,
			@finally:	@finally,
			param:		new string[] {
				"device_id", 		Utility.DeviceId
			}
		);
		
		if(jsonOperation != null) {
			jsonOperation.Start();
		}
	}

	/// <summary>
	/// ユーザー作成ステージ.
	/// </summary>
	public static void LoadStageListFromUserName(
		int 					id,
		int 					start,
		int 					count,
		string					name,		
		System.Action<JsonOperation> success,
		System.Action<JsonOperation> failure = null,
		System.Action<JsonOperation> @finally = null
	)
	{
		// Searches by name: the category is fixed to SearchCategory.New, the name goes as the
		// search word, and start and count go as start_num and end_num.
		JsonOperation jsonOperation = JsonManager.Create(
			url:		SERVER + PAGE_USER_STAGE_LIST,
			success:	success,
			failure:	failure,
			@finally:	@finally,
			param:		new string[] {
				"device_id",		Utility.DeviceId,
				"category_id",		((int)SearchCategory.New).ToString(),
				"start_num",		start.ToString(),
				"end_num",			count.ToString(),
				"ward",				name
			}
		);
		
		if(jsonOperation != null) {
			jsonOperation.Start();
		}
	}

	public static void LoadStageList(
		int 					id,
		int 					start,
		int 					count,
		int						width,
		int						height,
		int						@try,
		int						clear,
		int[] 					icon,		
		System.Action<JsonOperation> success,
		System.Action<JsonOperation> failure = null,
		System.Action<JsonOperation> @finally = null
	)
	{
		// A list is used because the filter pairs added below are optional.
		string iconsStr = string.Empty;
		// fil_size joins width and height with an underscore, e.g. 5 and 7 give "5_7".
		List<string> paramList = new List<string> {
			"device_id",		Utility.DeviceId,
			"category_id",		id.ToString(),
			"start_num",		start.ToString(),
			"end_num",			count.ToString(),
			"fil_size",			width + "_" + height
		};

		// A null or empty array adds no fil_icon pair.
		if(icon != null && icon.Length > 0) {
			iconsStr = string.Empty;
			// Appends each icon followed by an underscore: {3, 1, 4} gives "3_1_4_".
			for(int i = 0, iconCount = icon.Length; i < iconCount; i++) {
				iconsStr += icon[i] + "_";
			}

			// Drops the trailing underscore, leaving "3_1_4"; the string is never empty here
			// because the loop ran at least once.
			iconsStr = iconsStr.Remove(iconsStr.Length - 1, 1);

			paramList.Add("fil_icon");
			paramList.Add (iconsStr);
		}

		// A negative value leaves out the try filter, so -1 sends no fil_try while 0 or 1 is sent
		// as given.
		if(@try >= 0) {
			paramList.Add("fil_try");
			paramList.Add (@try.ToString());
		}

		// Same rule for the clear filter: negative omits fil_clear.
		if(clear >= 0) {
			paramList.Add("fil_clear");
			paramList.Add (clear.ToString());
		}

		JsonOperation jsonOperation = JsonManager.Create(
			url:		SERVER + PAGE_USER_STAGE_LIST,
			success:	success,
			failure:	failure,
			@finally:	@finally,
			param:		paramList.ToArray()
		);
		
		if(jsonOperation != null) {
			jsonOperation.Start();
		}
	}

	/// <summary>
	/// Adapts a parameterless callback, called after success and failure alike.
	/// </summary>
	public static void LoadUserStageList(System.Action result)
	{
		Service.LoadUserStageList((Receiver.ProduceStage stage) => {
			result();
		});
	}

	/// <summary>
	/// Loads the caller's own stages; success passes the parsed ProduceStage and failure passes
	/// null.
	/// </summary>
	public static void LoadUserStageList(System.Action<Receiver.ProduceStage> result)
	{
		System.Action<JsonOperation> jsonSuccess = (JsonOperation jos) => {
			if(result == null) {
				return;
			}

			Receiver.ProduceStage produceStage = jos.GetJson<Receiver.ProduceStage>();
			result(produceStage);
		};
		
		System.Action<JsonOperation> jsonFailure = (JsonOperation jos) => {
			if(result != null) {
				result(null);
			}
		};
		
		JsonOperation jsonOperation = JsonManager.Create(
			url:		SERVER + PAGE_USER_PRODUCE_STAGE_LIST,
			success:	jsonSuccess,
			failure:	jsonFailure,
			@finally:	null,
			param:		new string[] {
				"device_id", Utility.DeviceId
			}
		);
		
		if(jsonOperation != null) {
			jsonOperation.Start ();
		}
	}

	public static void UpdateUserStage(
		int						stageId,
		string					problem,
		bool					deleteFlag,
		System.Action<Receiver.UserStageInfomation> result
		)
	{
		System.Action<JsonOperation> jsonSuccess = (JsonOperation jos) => {
			if(result == null) {
				return;
			}

			Receiver.UserStageInfomation stageInfomation = jos.GetJson<Receiver.UserStageInfomation>();
			result(stageInfomation);
		};
		
		System.Action<JsonOperation> jsonFailure = (JsonOperation jos) => {
			if(result != null) {
				result(null);
			}
		};
		
		JsonOperation jsonOperation = JsonManager.Create(
			url:		SERVER + PAGE_USER_STAGE_CREATE,
			success:	jsonSuccess,
			failure:	jsonFailure,
			param:		new string[] {
				"device_id",		Utility.DeviceId,
				"stage_id",			stageId.ToString(),
				"problem",			problem,
				"delete_flg",		deleteFlag ? "1" : "0"
			}
		);
		
		if(jsonOperation != null) {
			jsonOperation.Start();
		}
	}

	/// <summary>
	/// Changes only visibility: state true sends delete_flg 0, which PublicStatus reads as public;
	/// the problem is not sent.
	/// </summary>
	public static void UpdateStagePublicState(
		int						stageId,
		bool					state,
		System.Action<Receiver.UserStageInfomation> result
		)
	{
		System.Action<JsonOperation> jsonSuccess = (JsonOperation jos) => {
			if(result == null) {
				return;
			}

			Receiver.UserStageInfomation stageInfomation = jos.GetJson<Receiver.UserStageInfomation>();
			result(stageInfomation);
		};
		
		System.Action<JsonOperation> jsonFailure = (JsonOperation jos) => {
			if(result != null) {
				result(null);
			}
		};

		JsonOperation jsonOperation = JsonManager.Create(
			url:		SERVER + PAGE_USER_STAGE_CREATE,
			success:	jsonSuccess,
			failure:	jsonFailure,
			param:		new string[] {
				"device_id",		Utility.DeviceId,
				"stage_id",			stageId.ToString(),
				"delete_flg",		state ? "0" : "1"
			}
		);
		
		if(jsonOperation != null) {
			jsonOperation.Start();
		}
	}

	/// <summary>
	/// Registers a new stage by sending -1 in place of a stage id, with delete_flg 0; the reply's
	/// Success property checks the returned stage fields.
	/// </summary>
	public static void RegisterUserStage(
		string					problem,
		System.Action<Receiver.UserStageInfomation> result
		)
	{
		System.Action<JsonOperation> jsonSuccess = (JsonOperation jos) => {
			if(result == null) {
				return;
			}
			
			Receiver.UserStageInfomation stageInfomation = jos.GetJson<Receiver.UserStageInfomation>();
			result(stageInfomation);
		};
		
		System.Action<JsonOperation> jsonFailure = (JsonOperation jos) => {
			if(result != null) {
				result(null);
			}
		};
		
		JsonOperation jsonOperation = JsonManager.Create(
			url:		SERVER + PAGE_USER_STAGE_CREATE,
			success:	jsonSuccess,
			failure:	jsonFailure,
			param:		new string[] {
				"device_id",		Utility.DeviceId,
				"stage_id",			"-1",
				"problem",			problem,
				"delete_flg",		0.ToString()
			}
		);
		
		if(jsonOperation != null) {
			jsonOperation.Start();
		}
	}

	/// <summary>
	/// Same as the overload above, with a difficulty value added to the request.
	/// </summary>
	public static void RegisterUserStage(
		string					problem,
		int						difficulty,
		System.Action<Receiver.UserStageInfomation> result
		)
	{
		System.Action<JsonOperation> jsonSuccess = (JsonOperation jos) => {
			if(result == null) {
				return;
			}
			
			Receiver.UserStageInfomation stageInfomation = jos.GetJson<Receiver.UserStageInfomation>();
			result(stageInfomation);
		};
		
		System.Action<JsonOperation> jsonFailure = (JsonOperation jos) => {
			if(result != null) {
				result(null);
			}
		};
		
		JsonOperation jsonOperation = JsonManager.Create(
			url:		SERVER + PAGE_USER_STAGE_CREATE,
			success:	jsonSuccess,
			failure:	jsonFailure,
			param:		new string[] {
				"device_id",		Utility.DeviceId,
				"stage_id",			"-1",
				"problem",			problem,
				"difficulty",		difficulty.ToString(),
				"delete_flg",		0.ToString()
			}
		);
		
		if(jsonOperation != null) {
			jsonOperation.Start();
		}
	}

	public static void LoadStageInfomation(System.Action result)
	{
		Service.LoadUserStatus((Receiver.UserStatus status) => {
			result();
		});
	}

	/// <summary>
	/// Loads one stage by id and passes the parsed StageInfomation, or null on failure.
	/// </summary>
	public static void LoadStageInfomation(int id, System.Action<Receiver.StageInfomation> result)
	{
		System.Action<JsonOperation> jsonSuccess = (JsonOperation jos) => {
			if(result == null) {
				return;
			}

			Receiver.StageInfomation stageInfomation = jos.GetJson<Receiver.StageInfomation>();
			result(stageInfomation);
		};
		
		System.Action<JsonOperation> jsonFailure = (JsonOperation jos) => {
			if(result != null) {
				result(null);
			}
		};
		
		JsonOperation jsonOperation = JsonManager.Create(
			url:		SERVER + PAGE_STAGE_INFORMATION,
			success:	jsonSuccess,
			failure:	jsonFailure,
			param:		new string[] {
				"device_id", 		Utility.DeviceId,
				"stage_id",			id.ToString()
			}
		);
		
		if(jsonOperation != null) {
			jsonOperation.Start();
		}
	}

	/// <summary>
	/// Sends clear, star count and favorite in one request; result runs after success and failure
	/// alike, so the caller cannot tell them apart.
	/// </summary>
	public static void UpdateStageResult(int id, bool clear, int rate, bool favorite, System.Action result = null)
	{
		System.Action<JsonOperation> jsonSuccess = (JsonOperation jos) => {
			if(result != null) {
				result();
			}
		};

		System.Action<JsonOperation> jsonFailure = (JsonOperation jos) => {
			if(result != null) {
				result();
			}
		};

		JsonOperation jsonOperation = JsonManager.Create(
			url:		SERVER + PAGE_STAGE_RESULT_INFORMATION,
			success:	jsonSuccess,
			failure:	jsonFailure,
			param:		new string[] {
				"device_id", 		Utility.DeviceId,
				"stage_id",			id.ToString(),
				"clear_flag",		clear ? "1" : "0",
				"star_num",			rate.ToString(),
				"favorite_flag",	favorite ? "1" : "0"
			}
		);
		
		if(jsonOperation != null) {
			jsonOperation.Start();
		}
	}

	/// <summary>
	/// The same delegate serves as both success and failure, so it receives the JsonOperation
	/// either way and is left to tell the outcomes apart.
	/// </summary>
	public static void UpdateStageClear(int id, bool clear, System.Action<JsonOperation> result = null)
	{
		JsonOperation jsonOperation = JsonManager.Create(
			url:		SERVER + PAGE_STAGE_RESULT_INFORMATION,
			success:	result,
			failure:	result,
			param:		new string[] {
				"device_id", 		Utility.DeviceId,
				"stage_id",			id.ToString(),
				"clear_flag",		clear ? "1" : "0"
			}
		);
		
		if(jsonOperation != null) {
			jsonOperation.Start();
		}
	}

	/// <summary>
	/// Sends only the star count to the stage result page; clear and favorite are not part of this
	/// request.
	/// </summary>
	public static void UpdateStageRate(int id, int rate, System.Action result = null)
	{
		System.Action<JsonOperation> jsonSuccess = (JsonOperation jos) => {
			if(result != null) {
				result();
			}
		};

		System.Action<JsonOperation> jsonFailure = (JsonOperation jos) => {
			if(result != null) {
				result();
			}
		};

		JsonOperation jsonOperation = JsonManager.Create(
			url:		SERVER + PAGE_STAGE_RESULT_INFORMATION,
			success:	jsonSuccess,
			failure:	jsonFailure,
			param:		new string[] {
				"device_id", 		Utility.DeviceId,
				"stage_id",			id.ToString(),
				"star_num",			rate.ToString()
			}
		);
		
		if(jsonOperation != null) {
			jsonOperation.Start();
		}
	}

	/// <summary>
	/// Sends only the favorite flag, as 1 or 0, to the stage result page.
	/// </summary>
	public static void UpdateFavorite(int id, bool favorite, System.Action result = null)
	{
		System.Action<JsonOperation> jsonSuccess = (JsonOperation jos) => {
			if(result != null) {
				result();
			}
		};

		System.Action<JsonOperation> jsonFailure = (JsonOperation jos) => {
			if(result != null) {
				result();
			}
		};

		JsonOperation jsonOperation = JsonManager.Create(
			url:		SERVER + PAGE_STAGE_RESULT_INFORMATION,
			success:	jsonSuccess,
			failure:	jsonFailure,
			param:		new string[] {
				"device_id", 		Utility.DeviceId,
				"stage_id",			id.ToString(),
				"favorite_flag",	favorite ? "1" : "0"
			}
		);
		
		if(jsonOperation != null) {
			jsonOperation.Start();
		}
	}

	/// <summary>
	/// Reports a clear for a local stage to its own page; as with UpdateStageClear, one delegate
	/// gets both outcomes.
	/// </summary>
	public static void UpdateLocalStageResult(int id, bool clear, System.Action<JsonOperation> result = null)
	{
		JsonOperation jsonOperation = JsonManager.Create(
			url:		SERVER + PAGE_LOCAL_STAGE_RESULT_INFORMATION,
			success:	result,
			failure:	result,
			param:		new string[] {
				"device_id", 		Utility.DeviceId,
				"stage_id",			id.ToString(),
				"clear_flag",		clear ? "1" : "0"
			}
		);
		
		if(jsonOperation != null) {
			jsonOperation.Start();
		}
	}

	/// <summary>
	/// Starts two requests at startup without waiting for either reply; every callback is empty, so
	/// the results are ignored.
	/// </summary>
	public static void LoginUser()
	{
		// Reused for both requests; each one is started before the variable is reassigned.
		JsonOperation jsonOperation = null;

		//	Update User Status.
		jsonOperation = JsonManager.Create(
			url:		SERVER + PAGE_USER_INIT,
			success:	(JsonOperation j) => {
			},
			failure:	(JsonOperation j) => {
			},
			@finally:	(JsonOperation j) => {
			},
			param:		new string[] {
				"device_id",		Utility.DeviceId,
				"country_code",		Utility.CountryCode
			}
		);
		
		if(jsonOperation != null) {
			jsonOperation.Start();
		}
		
		//	Logging.
		jsonOperation = JsonManager.Create(
			url:		SERVER + PAGE_USER_LOGIN,
			success:	(JsonOperation j) => {
			},
			failure:	(JsonOperation j) => {
			},
			@finally:	(JsonOperation j) => {
			},
			param:		new string[] {
				"device_id",		Utility.DeviceId
			}
		);

		if(jsonOperation != null) {
			jsonOperation.Start();
		}
	}
	
	/// <summary>
	/// Loads a page of pick-up stages for a stage id; start and count go as start_num and end_num,
	/// and the raw operation goes to the callbacks.
	/// </summary>
	public static void LoadPickUpStageList(int stageId, int start, int count, System.Action<JsonOperation> success, System.Action<JsonOperation> failure = null, System.Action<JsonOperation> @finally = null)
	{
		JsonOperation jsonOperation = JsonManager.Create(
			url:		SERVER + PAGE_PICKUP_STAGE_LIST,
			success:	success,
			failure:	failure,
			@finally:	@finally,
			param:		new string[] {
				"device_id",		Utility.DeviceId,
				"stage_id",			stageId.ToString(),
				"start_num",		start.ToString (),
				"end_num",			count.ToString()
			}
		);

		if(jsonOperation != null) {
			jsonOperation.Start();
		}
	}
}
