using System;
using UnityEngine;

namespace Cross
{
	/// <summary>
	/// Makes JsonOperations; the scene's JsonManager runs their requests on its coroutines.
	/// </summary>
	public class JsonManager : Singleton<JsonManager>
	{
		/// <summary>
		/// A request not yet started; null when there is no JsonManager in the scene or param does
		/// not pair keys with values.
		/// </summary>
		/// <param name="param">Form keys and values, alternating.</param>
		public static JsonOperation Create(string url, Action<JsonOperation> success = null, Action<JsonOperation> failure = null, Action<JsonOperation> @finally = null, params string[] param)
		{
			if (!Exist || param.Length % 2 != 0) {
				return null;
			}
			return new JsonOperation(url, success, failure, @finally, param);
		}

		public static JsonOperation Create(string url, Action<JsonOperation> success, params string[] param)
		{
			return Create(url, success, null, null, param);
		}
	}
}
