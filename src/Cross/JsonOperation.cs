using System;
using System.Collections;
using UnityEngine;

namespace Cross
{
	/// <summary>
	/// One form POST to the game's web server, run on JsonManager's coroutine once started. The
	/// reply's text and mode are set before success or failure, then finally, is called.
	/// </summary>
	public class JsonOperation
	{
		public enum Mode
		{
			None,
			Success,
			Failure,
		}

		public Mode mode = Mode.None;

		public string text = string.Empty;

		private string url;
		private Action<JsonOperation> success;
		private Action<JsonOperation> failure;
		private Action<JsonOperation> @finally;
		private string[] param;

		/// <param name="param">Form keys and values, alternating.</param>
		public JsonOperation(string url, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally, string[] param)
		{
			this.url = url;
			this.success = success;
			this.failure = failure;
			this.@finally = @finally;
			this.param = param;
		}

		public void Start()
		{
			JsonManager.Instance.StartCoroutine(Request());
		}

		/// <summary>
		/// The reply read as T; default when it is empty or not JSON of that shape.
		/// </summary>
		public T GetJson<T>()
		{
			if (string.IsNullOrEmpty(text)) {
				return default(T);
			}
			try {
				return JsonFx.Json.JsonReader.Deserialize<T>(text);
			}
			catch (Exception) {
				return default(T);
			}
		}

		private IEnumerator Request()
		{
			WWWForm form = new WWWForm();
			for (int i = 0; i + 1 < param.Length; i += 2) {
				form.AddField(param[i], param[i + 1]);
			}

			WWW www = new WWW(Address(url), form);
			while (!www.isDone) {
				yield return null;
			}

			mode = string.IsNullOrEmpty(www.error) ? Mode.Success : Mode.Failure;
			text = www.text ?? string.Empty;

			Action<JsonOperation> result = mode == Mode.Success ? success : failure;
			if (result != null) {
				result(this);
			}
			if (@finally != null) {
				@finally(this);
			}
		}

		/// <summary>
		/// With GAME_SERVER set (e.g. http://127.0.0.1:8080), the url's scheme, host and port are
		/// replaced by it; the path and query are kept.
		/// </summary>
		private static string Address(string url)
		{
			string server = Environment.GetEnvironmentVariable("GAME_SERVER");
			if (string.IsNullOrEmpty(server)) {
				return url;
			}
			return server.TrimEnd('/') + new Uri(url).PathAndQuery;
		}
	}
}
