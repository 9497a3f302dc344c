/*
 * Toggle button: each click flips status, gives the new value to the sync handler, runs the On or
 * Off hook to match, and then hands the status, with OnAsync and OffAsync, to the async handler so
 * it can call one of them when its own work ends.
 */
using System;
using UnityEngine;

public class SwitchButton : MonoBehaviour
{
	[SerializeField] protected bool status;

	private Action<bool> onClickEvent;
    private Action<bool, Action, Action> onClickEventAsync;

    protected bool Status
	{
		get { return status; }
	}

    /// <summary>
    /// Only one handler of each kind is held, so each setter replaces any earlier one.
    /// </summary>
    public void SetOnClickEvent(Action<bool> @event)
	{
		onClickEvent = @event;
	}

    public void SetOnClickEventAsync(Action<bool, Action, Action> @event)
    {
        onClickEventAsync = @event;
    }

    protected virtual void OnClick()
	{
		status = !status;

		if (onClickEvent != null)
		{
			onClickEvent.Invoke(status);
		}

        if (status)
        {
            On();
        }
        else
        {
            Off();
        }

        if (onClickEventAsync != null)
        {
            onClickEventAsync.Invoke(status, OnAsync, OffAsync);
        }
	}

	protected virtual void On()
	{
        // 継主用の何か
	}

	protected virtual void Off()
	{
        // 継主用の何か
	}

    protected virtual void OnAsync()
    {
        // 継主用の何か
    }

    protected virtual void OffAsync()
    {
        // 継主用の何か
    }
}
