/*
 * Shows and hides a dialog with one list of tweens. Play activates the object, runs each tween
 * forward and turns the front filter on; every finishing tween then calls PlayFinished, which
 * turns the filter off and shows the appearance objects. Close turns the filter on and runs the
 * same tweens in reverse, and CloseFinished tallies their finishes in count so the dialog is
 * deactivated only after the last one. Active changes when Play or Close is called, not when the
 * tweens end.
 */
using System.Collections.Generic;
using UnityEngine;

public class SimpleDialog : MonoBehaviour
{
    [SerializeField] private GameObject frontFilter;
    [SerializeField] private List<UITweener> tweener;
    [SerializeField] private List<GameObject> appearance;

    private int count;
    public bool Active { get; private set; }

    public virtual void Play()
    {
        Active = true;

        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }

        if (tweener != null && tweener.Count > 0)
        {
            for (int i = 0, max = tweener.Count; i < max; i++)
            {
                if (tweener[i] == null)
                {
                    continue;
                }
                if (!tweener[i].gameObject.activeSelf)
                {
                    tweener[i].gameObject.SetActive(true);
                }
                // Each tween calls PlayFinished on its own finish, so it runs once per tween, and
                // repeated calls are harmless because the filter and objects are switched only
                // when their state differs.
                tweener[i].SetOnFinished(PlayFinished);
                tweener[i].PlayForward();
            }
        }

        Filter(true);
    }

    protected virtual void PlayFinished()
    {
        Filter(false);

        if (appearance != null && appearance.Count > 0)
        {
            for (int i = 0, max = appearance.Count; i < max; i++)
            {
                if (appearance[i] == null || appearance[i].activeSelf)
                {
                    continue;
                }

                appearance[i].SetActive(true);
            }
        }
    }

    public virtual void Close()
    {
        if (frontFilter != null && !frontFilter.gameObject.activeSelf)
        {
            frontFilter.gameObject.SetActive(true);
        }

        // Reset here so CloseFinished counts only callbacks from this close; an empty slot never
        // calls back, so it is counted at once.
        count = 0;

        if (tweener != null && tweener.Count > 0)
        {
            for (int i = 0, max = tweener.Count; i < max; i++)
            {
                if (tweener[i] == null)
                {
                    count++;
                    continue;
                }
                // Reversing plays the same tweens backward, so the close retraces the opening
                // animation.
                tweener[i].SetOnFinished(CloseFinished);
                tweener[i].PlayReverse();
            }
        }

        Active = false;

        // With no tween to wait for, the close is finished at once.
        if (tweener != null && count >= tweener.Count)
        {
            CloseFinished();
        }
    }

    /// <summary>
    /// Example: with three slots, one of them empty, Close leaves count at 1, and the two tweens
    /// then raise it to 2 and then 3, deactivating the dialog on the last.
    /// </summary>
    protected virtual void CloseFinished()
    {
        count++;

        // Empty slots were counted by Close, so the last tween to finish reaches the list size.
        if (count >= tweener.Count && gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }

        // This runs on every finish, not only the last, so the appearance objects vanish as soon
        // as the first close tween ends.
        if (appearance != null && appearance.Count > 0)
        {
            for (int i = 0, max = appearance.Count; i < max; i++)
            {
                if (appearance[i] == null || !appearance[i].activeSelf)
                {
                    continue;
                }

                appearance[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Switches the front filter only when its state differs, and does nothing if no filter is
    /// assigned.
    /// </summary>
    protected void Filter(bool active)
    {
        if (frontFilter == null || frontFilter.activeSelf == active)
        {
            return;
        }

        frontFilter.SetActive(active);
    }
}
