using UnityEngine;

namespace Cross
{
	/// <summary>
	/// GameObject helpers, called as extensions or as GameObjectCustom.X(go).
	/// </summary>
	public static class GameObjectCustom
	{
		/// <summary>
		/// A copy under the same parent, with the original's name and local position, rotation
		/// and scale.
		/// </summary>
		public static GameObject Clone(this GameObject original)
		{
			GameObject clone = (GameObject)Object.Instantiate(original);
			clone.name = original.name;
			clone.transform.parent = original.transform.parent;
			clone.transform.localPosition = original.transform.localPosition;
			clone.transform.localEulerAngles = original.transform.localEulerAngles;
			clone.transform.localScale = original.transform.localScale;
			return clone;
		}

		/// <summary>
		/// Destroys the object; a null one is ignored. Outside play mode it is destroyed at once.
		/// </summary>
		public static void Destroy(this GameObject target)
		{
			if (target == null) {
				return;
			}
			if (Application.isPlaying) {
				Object.Destroy(target);
			}
			else {
				Object.DestroyImmediate(target);
			}
		}
	}
}
