using UnityEngine;

namespace Cross
{
	/// <summary>
	/// One component of T in the scene. The first to wake registers itself; a later one is
	/// destroyed.
	/// </summary>
	public class Singleton<T> : MonoBehaviour where T : Singleton<T>
	{
		private static T instance;

		/// <summary>
		/// The registered component, or the one found in the scene; null when there is none.
		/// </summary>
		public static T Instance
		{
			get
			{
				if (instance == null) {
					instance = FindObjectOfType<T>();
				}
				return instance;
			}
		}

		public static bool Exist
		{
			get { return Instance != null; }
		}

		/// <summary>
		/// Registers this component; true when another one is registered already and this one has
		/// been destroyed.
		/// </summary>
		protected bool Awake()
		{
			if (instance == null) {
				instance = (T)this;
			}
			if (instance != this) {
				Destroy(this);
				return true;
			}
			return false;
		}

		protected void OnDestroy()
		{
			if (instance == this) {
				instance = null;
			}
		}
	}
}
