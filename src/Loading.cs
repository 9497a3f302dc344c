/*
 * Shows and hides a loading overlay through static calls on the singleton. On activates the root,
 * plays the tween forward, saves the current sprite name and panel depth before it may replace
 * them, and sets the background's visibility to the given flag. Off hides the root and the
 * background and restores the saved sprite name and depth. Calls must be paired: a second On
 * before Off saves the values already replaced, so Off restores those.
 */
using UnityEngine;

public class Loading : Cross.Singleton<Loading>
{
	[SerializeField]
	private GameObject root = null;

	[SerializeField]
	private UIPanel panel = null;
	[SerializeField]
	private UITweener tweener = null;
	[SerializeField]
	private UISprite loadingSprite = null;
	[SerializeField]
	private UISprite backgroundSprite = null;

	/// <summary>
	/// Panel depth saved by On for Off to restore.
	/// </summary>
	private int depth = 0;
	private string loadingSpriteName = string.Empty;

	public static void On(bool force = false, bool background = false, string spriteName = null)
	{
		if(Instance == null) {
			return;
		}

		if(Instance.root == null) {
			return;
		}

		if(!Instance.root.gameObject.activeSelf) {
			Instance.root.gameObject.SetActive(true);
		}

		if(Instance.tweener != null) {
			Instance.tweener.PlayForward();
		}

		if(Instance.loadingSprite != null) {
			Instance.loadingSpriteName = Instance.loadingSprite.spriteName;

			if(!string.IsNullOrEmpty(spriteName)) {
				Instance.loadingSprite.spriteName = spriteName;
			}
		}

		if(Instance.panel != null) {
			Instance.depth = Instance.panel.depth;

			// Raises the panel to a large depth so it draws above other panels.
			if(force) {
				Instance.panel.depth = 99999;
			}
		}

		if(Instance.backgroundSprite != null && Instance.backgroundSprite.gameObject.activeSelf != background) {
			Instance.backgroundSprite.gameObject.SetActive(background);
		}
	}

	public static void Off()
	{
		if(Instance == null) {
			return;
		}

		if(Instance.root == null) {
			return;
		}

		if(Instance.root.gameObject.activeSelf) {
			Instance.root.gameObject.SetActive(false);
		}

		if(Instance.loadingSprite != null) {
			Instance.loadingSprite.spriteName = Instance.loadingSpriteName;
		}

		if(Instance.panel != null) {
			Instance.panel.depth = Instance.depth;
		}

		if(Instance.backgroundSprite != null && Instance.backgroundSprite.gameObject.activeSelf) {
			Instance.backgroundSprite.gameObject.SetActive(false);
		}
	}
}
