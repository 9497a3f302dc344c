/*
 * Starts a JSON request to the tweet REST endpoint with device_id and type. It returns the
 * already-started operation so that callers can track it.
 */
using System;
using UnityEngine;

namespace Cross
{
	public static class TwitterService
	{
		public static JsonOperation Tweet(string deviceId, int type, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			JsonOperation operation = JsonManager.Create("http://203.0.113.10:8080/onedrawtwitterweb/rest/twitter/tweet", success, failure, @finally, "device_id", deviceId, "type", type.ToString());
			operation.Start();
			return operation;
		}
	}
}
