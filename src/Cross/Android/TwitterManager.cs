/*
 * Detects whether the Android Twitter app is installed, by package or application name. It opens
 * the app's post URL scheme with the message and sends the result to a named method.
 */
using UnityEngine;

namespace Cross.Android
{
	public static class TwitterManager
	{
		private const string TweetUrl = "twitter://post?message=";
		
		public static string DeviceId
		{
			get
			{
				// Falls back to the MAC address when no device id is stored.
				return string.IsNullOrEmpty(UserData.DeviceId) ? UserData.MacAddress : UserData.DeviceId;
			}
		}
		
		public static bool IsExistApplication
		{
			get
			{
				return UserData.IsExistApplicationFromPackageName("com.twitter.android") || UserData.IsExistApplicationFromApplicationName("twitter");
			}
		}
		
		public static void Tweet(string text, GameObject gameObject, string methodName)
		{
			// Without a UrlScheme instance, the tweet is silently dropped.
			if (Singleton<UrlScheme>.Exist == false)
			{
				return;
			}
			UrlScheme.Open(TweetUrl, text, gameObject, methodName);
		}
		
		//--- つぶやき結果
		public static class TweetResult
		{
			public const string Success = "-1";
			public const string Failure = "0";
		}
	}
}
