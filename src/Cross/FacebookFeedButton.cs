using System;
using UnityEngine;
using Cross.Android;

namespace Cross
{
	/// <summary>
	/// A button that posts a Facebook feed story on click: Facebook's feed dialog opens with the
	/// link's name and description, and once it has opened the feed is reported to the server
	/// (Url.Feed with the FacebookPost keys), as the tweet and LINE buttons report theirs.
	/// </summary>
	public class FacebookFeedButton : MonoBehaviour
	{
		private const string FeedUrl = "https://www.facebook.com/dialog/feed?";

		[SerializeField]
		protected int type;
		[SerializeField]
		protected string linkName = string.Empty;
		[SerializeField]
		protected string linkDescription = string.Empty;

		protected virtual void OnClick()
		{
			if (Singleton<UrlScheme>.Exist == false)
			{
				return;
			}
			UrlScheme.Open(FeedUrl + "name=" + Uri.EscapeDataString(linkName) + "&description=", linkDescription, gameObject, "FeedResult");
		}

		private void FeedResult(string result)
		{
			if (result != TwitterManager.TweetResult.Success)
			{
				return;
			}
			JsonOperation operation = JsonManager.Create(Url.Feed, null, new string[] { FacebookPost.DeviceId, global::Utility.DeviceId, FacebookPost.Type, type.ToString() });
			if (operation != null)
			{
				operation.Start();
			}
		}
	}
}
