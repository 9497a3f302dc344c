using System;
using UnityEngine;

namespace Cross
{
	public static class LineService
	{
		public static JsonOperation SendMessage(string deviceId, int type, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return null;
		}
	}
}
