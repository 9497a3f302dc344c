// Stand-in for the data and logic behind the game's web servers: users by device_id, community
// stages, each user's results, the ad table and the share/install/login reports, all in memory.
// Handle answers one request (path and form) with an object serialized under Receiver.cs names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

public class ServerState
{
	public class User
	{
		public int UserId;
		public string DeviceId;
		public string UserPass;
		public string CountryCode;
		public string UserName;
		public int IconId;
		public int UserLevel;
		public int[] UserState = new int[10];
		public int AppVer;
		public string Model;
		public string Comment;
		public List<DateTime> Logins = new List<DateTime>();
		/// <summary>Built-in stage id to cleared, from updateLocalStageResult.</summary>
		public Dictionary<int, bool> LocalResults = new Dictionary<int, bool>();
		/// <summary>Community stage id to this user's result, from updateStageResult.</summary>
		public Dictionary<int, Result> Results = new Dictionary<int, Result>();
		/// <summary>The insert_install_info form, once reported.</summary>
		public Dictionary<string, string> Install;
	}

	public class Result
	{
		public bool Clear;
		public bool Try;
		public int Star;
		public bool Favorite;
	}

	public class Stage
	{
		public int StageId;
		public string OwnerDevice;
		public string Problem;
		public int Width;
		public int Height;
		public int Difficulty;
		public DateTime Created;
		public DateTime Updated;
		/// <summary>0 public, 1 private (ProduceStageIndex.StatusType).</summary>
		public int DeleteFlg;
		public int PlayCount;
		public int ClearCount;
	}

	public class Report
	{
		public string Path;
		public string DeviceId;
		public Dictionary<string, string> Form;
		public DateTime Time;
	}

	/// <summary>Row of the ad table, as Cross.AdTable.Status.</summary>
	public class AdRow
	{
		public int id;
		public int active;
		public int state01;
		public int state02;
		public int state03;
		public int state04;
		public int state05;
		public string string01;
		public string string02;
		public string string03;
		public string string04;
		public string string05;
	}

	/// <summary>SearchCategory values (src/SearchCategory.cs), the category list.</summary>
	public static readonly (int id, string name)[] Categories = { (1, "Rating"), (2, "New"), (3, "Play"), (4, "Difficulty"), (5, "Favorites") };

	public const string DateFormat = "yyyy-MM-dd HH:mm:ss";

	public readonly object Lock = new object();
	public Func<DateTime> Now = () => DateTime.Now;
	public readonly Dictionary<string, User> Users = new Dictionary<string, User>();
	public readonly List<Stage> Stages = new List<Stage>();
	/// <summary>Share (tweet, LINE message, Facebook feed), install and login reports in arrival order.</summary>
	public readonly List<Report> Reports = new List<Report>();
	public List<AdRow> AdTable;

	public ServerState(string adTableFile)
	{
		var options = new JsonSerializerOptions { IncludeFields = true, ReadCommentHandling = JsonCommentHandling.Skip };
		AdTable = JsonSerializer.Deserialize<List<AdRow>>(File.ReadAllText(adTableFile), options);
	}

	/// <summary>Answers one request; null for a path no server has.</summary>
	public object Handle(string path, Dictionary<string, string> form)
	{
		lock (Lock)
		{
			switch (path)
			{
				case "/onedrawweb/rest/user/updateUserStatus": return UpdateUserStatus(form);
				case "/onedrawweb/rest/history/insertUserLogin": return InsertUserLogin(form);
				case "/onedrawweb/rest/stage/loadCategoryList": return LoadCategoryList(form);
				case "/onedrawweb/rest/stage/loadStageList": return LoadStageList(form);
				case "/onedrawweb/rest/stage/loadPickUpStageList": return LoadPickUpStageList(form);
				case "/onedrawweb/rest/stage/loadUserStageList": return LoadUserStageList(form);
				case "/onedrawweb/rest/stage/updateUserStage": return UpdateUserStage(form);
				case "/onedrawweb/rest/stage/loadStageInfo": return LoadStageInfo(form);
				case "/onedrawweb/rest/stage/updateStageResult": return UpdateStageResult(form);
				case "/onedrawweb/rest/stage/updateLocalStageResult": return UpdateLocalStageResult(form);
				case "/onedrawcustomweb/rest/ad/loadAdTable2":
				case "/onedrawadweb/rest/ad/loadAdTable":
					return new { list = AdTable, status = true, eof = true };
				case "/onedrawtwitterweb/rest/twitter/tweet":
				case "/onedrawlineweb/rest/line/sendMessage":
				case "/onedrawfacebookweb/rest/facebook/feed":
				case "/SampleReward/rest/user/insert_install_info":
					return Record(path, form);
			}
			return null;
		}
	}

	#region users

	static string Get(Dictionary<string, string> form, string key)
	{
		string value;
		return form.TryGetValue(key, out value) ? value : null;
	}

	static int GetInt(Dictionary<string, string> form, string key, int fallback)
	{
		int value;
		return int.TryParse(Get(form, key), out value) ? value : fallback;
	}

	/// <summary>The user of this device, created on first sight.</summary>
	public User UserOf(string deviceId)
	{
		deviceId = deviceId ?? string.Empty;
		User user;
		if (!Users.TryGetValue(deviceId, out user))
		{
			user = new User { UserId = Users.Count + 1, DeviceId = deviceId };
			Users[deviceId] = user;
		}
		return user;
	}

	/// <summary>Sets the fields the form holds and answers Receiver.UserStatus.</summary>
	object UpdateUserStatus(Dictionary<string, string> form)
	{
		var user = UserOf(Get(form, "device_id"));
		user.UserPass = Get(form, "user_pass") ?? user.UserPass;
		user.CountryCode = Get(form, "country_code") ?? user.CountryCode;
		user.UserName = Get(form, "user_name") ?? user.UserName;
		user.IconId = GetInt(form, "icon_id", user.IconId);
		user.UserLevel = GetInt(form, "user_level", user.UserLevel);
		for (int i = 0; i < 5; i++)
			user.UserState[i] = GetInt(form, "user_state0" + (i + 1), user.UserState[i]);
		user.AppVer = GetInt(form, "app_ver", user.AppVer);
		user.Model = Get(form, "model") ?? user.Model;
		user.Comment = Get(form, "comment") ?? user.Comment;
		return UserStatus(user);
	}

	object InsertUserLogin(Dictionary<string, string> form)
	{
		var user = UserOf(Get(form, "device_id"));
		user.Logins.Add(Now());
		return Record("/onedrawweb/rest/history/insertUserLogin", form);
	}

	/// <summary>Days in a row with a login, ending on the day of login number index (0 if none).</summary>
	static int LoginRun(User user, int index)
	{
		if (index < 0)
			return 0;
		var days = new HashSet<DateTime>(user.Logins.Take(index + 1).Select(t => t.Date));
		int run = 0;
		for (var day = user.Logins[index].Date; days.Contains(day); day = day.AddDays(-1))
			run++;
		return run;
	}

	/// <summary>Receiver.UserStatus for this user.</summary>
	object UserStatus(User user)
	{
		int cleared = user.LocalResults.Where(r => r.Value).Select(r => r.Key).DefaultIfEmpty(0).Max();
		return new
		{
			device_id = user.DeviceId,
			eof = false,
			user_id = user.UserId,
			country_code = user.CountryCode,
			user_name = user.UserName,
			icon_id = user.IconId,
			user_level = user.UserLevel,
			user_state01 = user.UserState[0],
			user_state02 = user.UserState[1],
			user_state03 = user.UserState[2],
			user_state04 = user.UserState[3],
			user_state05 = user.UserState[4],
			user_state06 = user.UserState[5],
			user_state07 = user.UserState[6],
			user_state08 = user.UserState[7],
			user_state09 = user.UserState[8],
			user_state10 = user.UserState[9],
			invitation_flag = 0,
			invitation_num = 0,
			app_ver = user.AppVer,
			resistered_id = (string)null,
			comment = user.Comment,
			login_bonus_count = LoginRun(user, user.Logins.Count - 1),
			login_bonus_count2 = LoginRun(user, user.Logins.Count - 2),
			user_achieve = (string)null,
			user_items = (string)null,
			stage_current = cleared + 1,
			stage_extra_total = user.Results.Count(r => r.Value.Clear),
			invitationFlag = 0,
		};
	}

	/// <summary>Keeps a share, install or login report and prints it.</summary>
	object Record(string path, Dictionary<string, string> form)
	{
		var report = new Report { Path = path, DeviceId = Get(form, "device_id"), Form = new Dictionary<string, string>(form), Time = Now() };
		Reports.Add(report);
		if (path == "/SampleReward/rest/user/insert_install_info")
			UserOf(report.DeviceId).Install = report.Form;
		Console.WriteLine("GameServer: recorded " + path.Substring(path.LastIndexOf('/') + 1) + " from " + report.DeviceId);
		return new { device_id = report.DeviceId, status = true };
	}

	#endregion users

	#region stages

	Stage StageOf(Dictionary<string, string> form)
	{
		int id = GetInt(form, "stage_id", 0);
		return Stages.FirstOrDefault(s => s.StageId == id);
	}

	/// <summary>Reads W and H from a problem string "W_H_x1_y1_..." and counts its lines.</summary>
	static void ReadProblem(Stage stage)
	{
		string[] parts = stage.Problem.Split('_');
		stage.Width = IntAt(parts, 0);
		stage.Height = IntAt(parts, 1);
		stage.Difficulty = Math.Max(0, (parts.Length - 2) / 2 - 1);
	}

	static int IntAt(string[] parts, int index)
	{
		int value;
		return parts.Length > index && int.TryParse(parts[index], out value) ? value : 0;
	}

	static bool Public(Stage stage, string deviceId)
	{
		return stage.DeleteFlg == 0 || stage.OwnerDevice == deviceId;
	}

	Result ResultOf(User user, Stage stage)
	{
		Result result;
		return user.Results.TryGetValue(stage.StageId, out result) ? result : new Result();
	}

	float Rating(Stage stage)
	{
		var stars = Users.Values.Select(u => ResultOf(u, stage).Star).Where(s => s > 0).ToList();
		return stars.Count == 0 ? 0f : (float)stars.Average();
	}

	int Favorites(Stage stage)
	{
		return Users.Values.Count(u => ResultOf(u, stage).Favorite);
	}

	/// <summary>
	/// Registers (stage_id -1) or updates one of this device's stages: problem, difficulty and
	/// delete_flg as far as the form holds them. Answers Receiver.UserStageInfomation; stageInfo is
	/// null when there is no problem for a new stage or the stage is not this device's.
	/// </summary>
	object UpdateUserStage(Dictionary<string, string> form)
	{
		var user = UserOf(Get(form, "device_id"));
		string problem = Get(form, "problem");
		Stage stage;
		if (GetInt(form, "stage_id", -1) <= 0)
		{
			stage = null;
			if (!string.IsNullOrEmpty(problem))
			{
				stage = new Stage { StageId = Stages.Count + 1, OwnerDevice = user.DeviceId, Created = Now() };
				Stages.Add(stage);
			}
		}
		else
		{
			stage = StageOf(form);
			if (stage != null && stage.OwnerDevice != user.DeviceId)
				stage = null;
		}
		if (stage != null)
		{
			if (!string.IsNullOrEmpty(problem))
			{
				stage.Problem = problem;
				ReadProblem(stage);
			}
			stage.Difficulty = GetInt(form, "difficulty", stage.Difficulty);
			stage.DeleteFlg = GetInt(form, "delete_flg", stage.DeleteFlg);
			stage.Updated = Now();
		}
		return new
		{
			device_id = user.DeviceId,
			eof = false,
			stageInfo = stage == null ? null : new
			{
				stageId = stage.StageId,
				userId = user.UserId,
				insertDate = stage.Created.ToString(DateFormat),
				updateDatetime = stage.Updated.ToString(DateFormat),
				problem = stage.Problem,
				deleteFlg = stage.DeleteFlg,
			},
		};
	}

	/// <summary>This device's own stages, private ones included: Receiver.ProduceStage.</summary>
	object LoadUserStageList(Dictionary<string, string> form)
	{
		var user = UserOf(Get(form, "device_id"));
		var own = Stages.Where(s => s.OwnerDevice == user.DeviceId).ToList();
		return new
		{
			device_id = user.DeviceId,
			eof = true,
			stageList = own.Select((s, i) => new
			{
				stageNo = i + 1,
				stageH = s.Height,
				stageW = s.Width,
				rating = Rating(s),
				playCount = s.PlayCount,
				clearCount = s.ClearCount,
				favorites = Favorites(s),
				stageId = s.StageId,
				userId = user.UserId,
				deleteFlg = s.DeleteFlg,
				insertDate = s.Created.ToString(DateFormat),
				updateDatetime = s.Updated.ToString(DateFormat),
				problem = s.Problem,
				problemInfo = (string)null,
			}).ToArray(),
		};
	}

	/// <summary>One stage with this device's own flags: Receiver.StageInfomation.</summary>
	object LoadStageInfo(Dictionary<string, string> form)
	{
		var user = UserOf(Get(form, "device_id"));
		var stage = StageOf(form);
		if (stage != null && !Public(stage, user.DeviceId))
			stage = null;
		object info = null;
		if (stage != null)
		{
			var owner = UserOf(stage.OwnerDevice);
			var mine = ResultOf(user, stage);
			info = new
			{
				stageId = stage.StageId,
				userId = owner.UserId,
				insertDatetime = stage.Created.ToString(DateFormat),
				updateDatetime = stage.Updated.ToString(DateFormat),
				iconId = owner.IconId,
				userName = owner.UserName,
				difficulty = stage.Difficulty.ToString(),
				evaluation = Rating(stage),
				playCount = stage.PlayCount.ToString(),
				myEvaluation = mine.Star,
				favoriteFlg = mine.Favorite ? 1 : 0,
				clearFlg = mine.Clear ? 1 : 0,
				tryFlg = mine.Try ? 1 : 0,
				problem = stage.Problem,
			};
		}
		return new { device_id = user.DeviceId, eof = false, stageInfo = info };
	}

	/// <summary>
	/// A play of a community stage: clear_flag (sent = a try, 1 = cleared), star_num (1-5) and
	/// favorite_flag, each only when sent. Answers Receiver.UserStatus.
	/// </summary>
	object UpdateStageResult(Dictionary<string, string> form)
	{
		var user = UserOf(Get(form, "device_id"));
		var stage = StageOf(form);
		if (stage != null)
		{
			var result = ResultOf(user, stage);
			user.Results[stage.StageId] = result;
			string clear = Get(form, "clear_flag");
			if (clear != null)
			{
				result.Try = true;
				stage.PlayCount++;
				if (clear == "1")
				{
					result.Clear = true;
					stage.ClearCount++;
				}
			}
			result.Star = GetInt(form, "star_num", result.Star);
			string favorite = Get(form, "favorite_flag");
			if (favorite != null)
				result.Favorite = favorite == "1";
		}
		return UserStatus(user);
	}

	/// <summary>A play of a built-in stage; a clear stays recorded. Answers Receiver.UserStatus.</summary>
	object UpdateLocalStageResult(Dictionary<string, string> form)
	{
		var user = UserOf(Get(form, "device_id"));
		int id = GetInt(form, "stage_id", 0);
		bool cleared;
		user.LocalResults.TryGetValue(id, out cleared);
		user.LocalResults[id] = cleared || Get(form, "clear_flag") == "1";
		return UserStatus(user);
	}

	object LoadCategoryList(Dictionary<string, string> form)
	{
		return new
		{
			device_id = Get(form, "device_id"),
			eof = true,
			categoryList = Categories.Select(c => new { id = c.id, name = c.name }).ToArray(),
		};
	}

	/// <summary>
	/// Community stages of one category (SearchCategory id), from start_num, end_num of them.
	/// Filters: ward (creator name contains it), fil_size "W_H" (0 = any), fil_icon "i_j_..." (creator
	/// icons), fil_try and fil_clear (1 = only tried/cleared by this device, 0 = only not).
	/// </summary>
	object LoadStageList(Dictionary<string, string> form)
	{
		var user = UserOf(Get(form, "device_id"));
		IEnumerable<Stage> stages = Stages.Where(s => Public(s, user.DeviceId));

		string word = Get(form, "ward");
		if (!string.IsNullOrEmpty(word))
			stages = stages.Where(s => (UserOf(s.OwnerDevice).UserName ?? string.Empty).IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0);

		string size = Get(form, "fil_size");
		if (size != null)
		{
			string[] wh = size.Split('_');
			int w = IntAt(wh, 0);
			int h = IntAt(wh, 1);
			stages = stages.Where(s => (w <= 0 || s.Width == w) && (h <= 0 || s.Height == h));
		}

		string icons = Get(form, "fil_icon");
		if (icons != null)
		{
			var ids = new HashSet<string>(icons.Split('_'));
			stages = stages.Where(s => ids.Contains(UserOf(s.OwnerDevice).IconId.ToString()));
		}

		string @try = Get(form, "fil_try");
		if (@try != null)
			stages = stages.Where(s => ResultOf(user, s).Try == (@try == "1"));

		string clear = Get(form, "fil_clear");
		if (clear != null)
			stages = stages.Where(s => ResultOf(user, s).Clear == (clear == "1"));

		var newest = stages.OrderByDescending(s => s.Created).ThenByDescending(s => s.StageId).ToList();
		List<Stage> sorted;
		switch (GetInt(form, "category_id", 2))
		{
			case 1: sorted = newest.OrderByDescending(Rating).ToList(); break;
			case 3: sorted = newest.OrderByDescending(s => s.PlayCount).ToList(); break;
			case 4: sorted = newest.OrderByDescending(s => s.Difficulty).ToList(); break;
			case 5: sorted = newest.OrderByDescending(Favorites).ToList(); break;
			default: sorted = newest; break;
		}
		return StageList(user, sorted, form);
	}

	/// <summary>The other visible stages of the creator of stage_id, newest first.</summary>
	object LoadPickUpStageList(Dictionary<string, string> form)
	{
		var user = UserOf(Get(form, "device_id"));
		var stage = StageOf(form);
		var stages = stage == null ? new List<Stage>() : Stages
			.Where(s => s.OwnerDevice == stage.OwnerDevice && s.StageId != stage.StageId && Public(s, user.DeviceId))
			.OrderByDescending(s => s.Created).ThenByDescending(s => s.StageId).ToList();
		return StageList(user, stages, form);
	}

	/// <summary>Receiver.UserStageList: end_num stages from start_num, with this device's flags.</summary>
	object StageList(User user, List<Stage> stages, Dictionary<string, string> form)
	{
		int start = Math.Max(0, GetInt(form, "start_num", 0));
		int count = Math.Max(0, GetInt(form, "end_num", stages.Count));
		return new
		{
			device_id = user.DeviceId,
			eof = start + count >= stages.Count,
			stageList = stages.Skip(start).Take(count).Select(s =>
			{
				var owner = UserOf(s.OwnerDevice);
				var mine = ResultOf(user, s);
				return new
				{
					stageId = s.StageId,
					userId = owner.UserId,
					iconId = owner.IconId,
					evaluation = (int)Math.Round(Rating(s), MidpointRounding.AwayFromZero),
					myEvaluation = mine.Star,
					favoriteFlg = mine.Favorite ? 1 : 0,
					clearFlg = mine.Clear ? 1 : 0,
					tryFlg = mine.Try ? 1 : 0,
					isEntryUser = string.IsNullOrEmpty(owner.UserName) ? 0 : 1,
					difficulty = s.Difficulty.ToString(),
					userName = owner.UserName,
					countryCode = owner.CountryCode,
					playCount = s.PlayCount.ToString(),
					insertDatetime = s.Created.ToString(DateFormat),
					updateDatetime = s.Updated.ToString(DateFormat),
				};
			}).ToArray(),
		};
	}

	#endregion stages
}
