/*
 * Switches to the configured scene through SceneManager.ChangeScene, with its cache mode and
 * out/in effects; the init flag lets through only the first click after each enable.
 */
using UnityEngine;

public class SceneChangeButton : MonoBehaviour
{
    [SerializeField] private Scene scene;
    [SerializeField] private SceneCache sceneCache;
    [SerializeField] private SceneEffect @out;
    [SerializeField] private SceneEffect @in;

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

        SceneManager.ChangeScene(sceneCache, null, null, @out, @in, scene);
    }
}
