using UnityEngine;

namespace Cross
{
	/// <summary>
	/// A Singleton whose registered object survives scene loads.
	/// </summary>
	public class SingletonDontDestroy<T> : Singleton<T> where T : SingletonDontDestroy<T>
	{
		protected new bool Awake()
		{
			if (base.Awake()) {
				return true;
			}
			DontDestroyOnLoad(gameObject);
			return false;
		}
	}
}
