using System;
using UnityEngine;

namespace Cross
{
	public static class LineService
	{
		/// <summary>
		/// Reports a sent LINE message to the server, as TwitterService.Tweet reports a tweet.
		/// </summary>
		public static JsonOperation SendMessage(string deviceId, int type, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			JsonOperation operation = JsonManager.Create(Url.SendMessage, success, failure, @finally, LinePost.DeviceId, deviceId, LinePost.Type, type.ToString());
			if (operation != null)
			{
				operation.Start();
			}
			return operation;
		}
	}
}
