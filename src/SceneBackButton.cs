/*
 * Sends the player back one scene on click, first logging an analytics click event named after the
 * current scene, then passing its cache mode and out/in effects to SceneManager.BackScene.
 */
using UnityEngine;

public class SceneBackButton : MonoBehaviour
{
    [SerializeField] private SceneEffect @out;
    [SerializeField] private SceneEffect @in;
    [SerializeField] private SceneCache sceneCache = SceneCache.CurrentHistoryDelete;

    /// <summary>
    /// Cleared by the first click and set again on each enable, so any further clicks are ignored
    /// until the object is re-enabled.
    /// </summary>
    private bool init = true;
    
    private void OnEnable()
    {
        init = true;
    }
    
    private void OnClick()
	{
        if (!init)
        {
            return;
        }
        init = false;

        string screen = SceneManager.CurrentScene.ToString();
        Cross.Android.Analytics.AnalyticsManager.TrackEvent(screen, "Click", screen + "_Back", 1);

        SceneManager.BackScene(sceneCache, null, null, @out, @in);
	}
}
