using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves between the scenes: plays the out effect, lets the scene finish, applies the cache policy
/// and the history, then shows the target (cached, or loaded by name) and plays the in effect.
/// The effects are the SceneEffectBase components under this object. A change asked for while
/// another runs follows once that one has finished.
/// </summary>
public class SceneManager : Cross.SingletonDontDestroy<SceneManager>
{
	private readonly Dictionary<Scene, SceneBase> scenes = new Dictionary<Scene, SceneBase>();

	private List<Scene> history = new List<Scene>();

	private SceneBase current;

	private bool busy;

	private Scene loading;

	private Action<SceneBase> loaded;

	private Action queued;

	public static Scene CurrentScene
	{
		get {
			if (Instance == null || Instance.history.Count == 0)
				return Scene.Title;

			return Instance.history[Instance.history.Count - 1];
		}
	}

	public static void ChangeScene(Scene scene, SceneEffect @out, SceneEffect @in)
	{
		ChangeScene(SceneCache.AllDelete, null, null, @out, @in, scene);
	}

	/// <summary>
	/// scene: the scenes kept in the history; the last one opens.
	/// </summary>
	public static void ChangeScene(SceneCache cache, Action interval, Action finish, SceneEffect @out, SceneEffect @in, params Scene[] scene)
	{
		if (Instance == null || scene == null || scene.Length == 0)
			return;

		if (Instance.busy)
		{
			Instance.queued = () => ChangeScene(cache, interval, finish, @out, @in, scene);
			return;
		}

		var next = new List<Scene>();
		if (cache != SceneCache.AllDelete && cache != SceneCache.AllHistoryDelete)
		{
			next.AddRange(Instance.history);
			if (cache == SceneCache.CurrentDelete && next.Count > 0)
				next.RemoveAt(next.Count - 1);
		}
		foreach (var s in scene)
		{
			int index = next.IndexOf(s);
			if (index >= 0)
				next.RemoveRange(index, next.Count - index);
			next.Add(s);
		}

		Instance.Run(cache, interval, finish, @out, @in, next);
	}

	public static void BackScene(SceneCache cache, Action interval, Action finish, SceneEffect @out, SceneEffect @in)
	{
		if (Instance == null)
			return;

		if (Instance.busy)
		{
			Instance.queued = () => BackScene(cache, interval, finish, @out, @in);
			return;
		}

		if (Instance.history.Count < 2)
			return;

		var next = new List<Scene>(Instance.history);
		next.RemoveAt(next.Count - 1);

		Instance.Run(cache, interval, finish, @out, @in, next);
	}

	/// <summary>
	/// A scene object reports itself from its Start; the scene being loaded then goes on.
	/// </summary>
	public static void RegisterSceneGameObject(SceneBase scene)
	{
		if (Instance == null || scene == null)
			return;

		Instance.scenes[scene.Scene] = scene;

		if (Instance.loaded != null && Instance.loading == scene.Scene)
		{
			var then = Instance.loaded;
			Instance.loaded = null;
			Loading.Off();
			then(scene);
		}
	}

	/// <summary>
	/// Destroys every cached scene but the current one, which becomes the only history entry.
	/// </summary>
	public static void CleanCache()
	{
		if (Instance == null)
			return;

		foreach (var pair in new List<KeyValuePair<Scene, SceneBase>>(Instance.scenes))
		{
			if (pair.Value != Instance.current)
				Instance.Remove(pair.Key);
		}

		if (Instance.current != null)
			Instance.history = new List<Scene> { Instance.current.Scene };
	}

	private void Run(SceneCache cache, Action interval, Action finish, SceneEffect @out, SceneEffect @in, List<Scene> next)
	{
		busy = true;
		Filter.On();

		Scene target = next[next.Count - 1];

		PlayEffect(@out, () => {
			Action change = () => {
				Leave(cache, target);
				history = next;

				if (interval != null)
					interval();

				Show(target, scene => {
					current = scene;
					scene.Play(() => PlayEffect(@in, () => {
						busy = false;
						Filter.Off();

						if (finish != null)
							finish();

						if (queued != null)
						{
							var waiting = queued;
							queued = null;
							waiting();
						}
					}));
				});
			};

			if (current != null)
				current.Finish(change);
			else
				change();
		});
	}

	/// <summary>
	/// Applies the cache policy to the scene being left; a scene that is opened again is rebuilt.
	/// </summary>
	private void Leave(SceneCache cache, Scene target)
	{
		if (cache == SceneCache.AllDelete || cache == SceneCache.AllGameObjectDelete)
		{
			foreach (var scene in new List<Scene>(scenes.Keys))
				Remove(scene);
		}

		if (current == null)
			return;

		if (cache == SceneCache.None || cache == SceneCache.AllHistoryDelete)
		{
			if (current.Scene == target)
				Remove(current.Scene);
			else
				current.gameObject.SetActive(false);
		}
		else
		{
			Remove(current.Scene);
		}

		current = null;
	}

	private void Remove(Scene scene)
	{
		SceneBase cached;
		if (!scenes.TryGetValue(scene, out cached))
			return;

		scenes.Remove(scene);
		if (cached != null)
			Cross.GameObjectCustom.Destroy(cached.gameObject);
	}

	private void Show(Scene target, Action<SceneBase> then)
	{
		SceneBase cached;
		if (scenes.TryGetValue(target, out cached) && cached != null)
		{
			cached.gameObject.SetActive(true);
			then(cached);
			return;
		}

		loading = target;
		loaded = then;
		Loading.On();
		Application.LoadLevelAdditive(target.ToString());
	}

	private void PlayEffect(SceneEffect effect, Action then)
	{
		if (effect != SceneEffect.None)
		{
			foreach (var e in GetComponentsInChildren<SceneEffectBase>(true))
			{
				if (e.SceneEffect != effect)
					continue;

				e.Play(then);
				return;
			}
		}

		then();
	}
}
