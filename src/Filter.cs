/*
 * Shows or hides one serialized root object through static calls on the singleton instance, doing
 * nothing when the instance or root is missing or already in the requested state.
 */
using UnityEngine;
using Cross;

public class Filter : Singleton<Filter>
{
    [SerializeField]
    GameObject root;

    public static void On()
    {
        if (Instance == null || Instance.root == null || Instance.root.gameObject.activeSelf)
        {
            return;
        }

        Instance.root.gameObject.SetActive(true);
    }

    public static void Off()
    {
        if (Instance == null || Instance.root == null || !Instance.root.gameObject.activeSelf)
        {
            return;
        }

        Instance.root.gameObject.SetActive(false);
    }
}
