/*
 * Shows and hides a dialog with separate open and close tween lists. Play activates the object,
 * restarts each open tween and plays it forward with PlayFinished as its callback, and turns the
 * front filter on; PlayFinished turns the filter off and shows the appearance objects. Close
 * restarts each close tween forward rather than reversing the open ones, and CloseFinished counts
 * their finishes, deactivating the dialog once all have ended. Active changes when Play or Close
 * is called, not when the tweens end.
 */
using System.Collections.Generic;
using UnityEngine;

public class SimpleDialog2 : MonoBehaviour
{
    [SerializeField] private GameObject frontFilter;
    [SerializeField] private List<UITweener> open;
    [SerializeField] private List<UITweener> close;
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

        if (open != null && open.Count > 0)
        {
            for (int i = 0, max = open.Count; i < max; i++)
            {
                if (open[i] == null)
                {
                    continue;
                }
                if (!open[i].gameObject.activeSelf)
                {
                    open[i].gameObject.SetActive(true);
                }
                // Restarting from the beginning lets Play replay the full open animation even when
                // an earlier run left the tween at its end.
                open[i].ResetToBeginning();
                open[i].SetOnFinished(PlayFinished);
                open[i].PlayForward();
            }
        }

        Filter(true);
    }

    /// <summary>
    /// Runs once for each open tween that finishes; repeated calls do nothing new, since the filter
    /// and objects are switched only when their state differs.
    /// </summary>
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

        // Reset so only finishes of this close are counted against close.Count; an empty slot
        // never reports finishing, so it is counted at once.
        count = 0;

        if (close != null && close.Count > 0)
        {
            for (int i = 0, max = close.Count; i < max; i++)
            {
                if (close[i] == null)
                {
                    count++;
                    continue;
                }
                // Close tweens also restart, so each close plays its whole animation, whatever
                // state the earlier run left.
                close[i].ResetToBeginning();
                close[i].SetOnFinished(CloseFinished);
                close[i].PlayForward();
            }
        }

        Active = false;

        // With no close tween to wait for, the close is finished at once.
        if (close != null && count >= close.Count)
        {
            CloseFinished();
        }
    }

    /// <summary>
    /// Example: with two close tweens and no empty slots, Close sets count to 0, the first finish
    /// makes it 1 and hides the appearance objects, and the second makes it 2 and deactivates the
    /// dialog.
    /// </summary>
    protected virtual void CloseFinished()
    {
        count++;

        // Empty slots were counted by Close, so the last tween to finish reaches close.Count.
        if (count >= close.Count && gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }

        // Appearance objects are hidden on each call, so they disappear at the first close finish.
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

    protected void Filter(bool active)
    {
        if (frontFilter == null || frontFilter.activeSelf == active)
        {
            return;
        }

        frontFilter.SetActive(active);
    }
}
