// Stand-in for NGUI 3's EventDelegate: a callback, or a target component's method named in the scene.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[System.Serializable]
public class EventDelegate
{
	public delegate void Callback();

	public MonoBehaviour target;
	public string methodName;
	[System.NonSerialized] Callback callback;

	EventDelegate()
	{
	}

	public EventDelegate(Callback call)
	{
		callback = call;
	}

	// As the scenes wire buttons: the method is looked up by name on the target when run.
	public EventDelegate(MonoBehaviour target, string methodName)
	{
		this.target = target;
		this.methodName = methodName;
	}

	public static implicit operator EventDelegate(Callback call)
	{
		return new EventDelegate(call);
	}

	public void Execute()
	{
		if (callback != null)
		{
			callback();
			return;
		}
		if (target == null || string.IsNullOrEmpty(methodName)) return;
		for (System.Type type = target.GetType(); type != null; type = type.BaseType)
		{
			MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
			if (method != null)
			{
				method.Invoke(target, null);
				return;
			}
		}
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback call)
	{
		EventDelegate del = new EventDelegate(call);
		list.Add(del);
		return del;
	}

	public static void Set(List<EventDelegate> list, Callback call)
	{
		list.Clear();
		Add(list, call);
	}

	// Runs a copy of the list, so a delegate may change the list while it runs.
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate del in list.ToArray())
		{
			if (del != null) del.Execute();
		}
	}
}
