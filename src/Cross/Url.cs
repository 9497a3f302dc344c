/*
 * Collects the server endpoints the game calls as string constants, all on one host and port. The
 * groups cover the ad table; login, invites, presents and feeds; messages and tweets; and user,
 * stage and login-history calls.
 */
using UnityEngine;
using JsonFx.Json;

namespace Cross {
	public class Url {
		/// <summary>
		/// Full endpoint for loading the ad table; it does not begin with the Ad base path declared
		/// below.
		/// </summary>
		public const string LoadAdTable = "http://203.0.113.10:8080/onedrawcustomweb/rest/ad/loadAdTable2";
		
		/// <summary>
		/// Each of these full endpoints is the Facebook base below followed by /facebook/ and the
		/// action name, so changing the host or port means editing every line.
		/// </summary>
		public const string Login = "http://203.0.113.10:8080/onedrawfacebookweb/rest/facebook/login";
		public const string Invite = "http://203.0.113.10:8080/onedrawfacebookweb/rest/facebook/invite";
		public const string ReflectInviteReward = "http://203.0.113.10:8080/onedrawfacebookweb/rest/facebook/reflectInviteReward";

		public const string LoadUnreflectedInviteList = "http://203.0.113.10:8080/onedrawfacebookweb/rest/facebook/loadUnreflectedInviteList";
		public const string ReflectInviteRewardOfRowId = "http://203.0.113.10:8080/onedrawfacebookweb/rest/facebook/reflectInviteRewardOfRowId";
		public const string RegisterPresentRequest = "http://203.0.113.10:8080/onedrawfacebookweb/rest/facebook/registerPresentRequest";
		public const string GetRequestPresentList = "http://203.0.113.10:8080/onedrawfacebookweb/rest/facebook/getRequestPresentList";
		public const string AdmitPresentRequest = "http://203.0.113.10:8080/onedrawfacebookweb/rest/facebook/admitPresentRequest";
		public const string GetAdmitPresentList = "http://203.0.113.10:8080/onedrawfacebookweb/rest/facebook/getAdmitPresentList";
		public const string ReleasePresent = "http://203.0.113.10:8080/onedrawfacebookweb/rest/facebook/releasePresent";
		public const string Feed = "http://203.0.113.10:8080/onedrawfacebookweb/rest/facebook/feed";

		/// <summary>
		/// The message and tweet endpoints are the Line and Twitter bases below, each followed by
		/// the service name and the action.
		/// </summary>
		public const string SendMessage = "http://203.0.113.10:8080/onedrawlineweb/rest/line/sendMessage";
		public const string Tweet = "http://203.0.113.10:8080/onedrawtwitterweb/rest/twitter/tweet";
		
		/// <summary>
		/// A plain application name, not a URL.
		/// </summary>
		public const string Application = "onedraw";

		/// <summary>
		/// Base paths without a trailing slash; nothing in this class builds the full endpoints
		/// from them, so each endpoint repeats its base in full.
		/// </summary>
		public const string Main = "http://203.0.113.10:8080/onedraw";
		public const string Facebook = "http://203.0.113.10:8080/onedrawfacebookweb/rest";
		public const string Ad = "http://203.0.113.10:8080/onedrawadweb/rest";
		public const string Twitter = "http://203.0.113.10:8080/onedrawtwitterweb/rest";
		public const string Line = "http://203.0.113.10:8080/onedrawlineweb/rest";
		
		/// <summary>
		/// The endpoints under this base split into user, stage and history groups by the path
		/// segment that follows rest.
		/// </summary>
		public const string WebApp = "http://203.0.113.10:8080/onedrawweb/rest";
		public const string UpdateUserStatus = "http://203.0.113.10:8080/onedrawweb/rest/user/updateUserStatus";
		public const string LoadCategoryList = "http://203.0.113.10:8080/onedrawweb/rest/stage/loadCategoryList";
		public const string LoadStageInfo = "http://203.0.113.10:8080/onedrawweb/rest/stage/loadStageInfo";
		public const string LoadStageList = "http://203.0.113.10:8080/onedrawweb/rest/stage/loadStageList";
		public const string LoadUserStageList = "http://203.0.113.10:8080/onedrawweb/rest/stage/loadUserStageList";
		public const string LoadUserStageInfo = "http://203.0.113.10:8080/onedrawweb/rest/stage/loadUserStageInfo";
		public const string UpdateUserStage = "http://203.0.113.10:8080/onedrawweb/rest/stage/updateUserStage";
		public const string UpdateStageResult = "http://203.0.113.10:8080/onedrawweb/rest/stage/updateStageResult";
		public const string UpdateLocalStageResult = "http://203.0.113.10:8080/onedrawweb/rest/stage/updateLocalStageResult";
		public const string InsertUserLogin = "http://203.0.113.10:8080/onedrawweb/rest/history/insertUserLogin";
		public const string LoadPickUpStageList = "http://203.0.113.10:8080/onedrawweb/rest/stage/loadPickUpStageList";
	}	
}
