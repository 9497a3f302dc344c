using UnityEngine;

namespace Cross
{
	/// <summary>
	/// Transform helpers that change one component of a position and keep the others.
	/// </summary>
	public static class TransformCustom
	{
		public static void SetLocalPosition(this Transform transform, float x, float y, float z)
		{
			transform.localPosition = new Vector3(x, y, z);
		}

		public static void SetLocalPositionX(this Transform transform, float x)
		{
			Vector3 position = transform.localPosition;
			transform.localPosition = new Vector3(x, position.y, position.z);
		}

		public static void SetLocalPositionY(this Transform transform, float y)
		{
			Vector3 position = transform.localPosition;
			transform.localPosition = new Vector3(position.x, y, position.z);
		}

		public static void AddLocalPositionX(this Transform transform, float x)
		{
			Vector3 position = transform.localPosition;
			transform.localPosition = new Vector3(position.x + x, position.y, position.z);
		}

		/// <summary>
		/// Moves along the world x axis.
		/// </summary>
		public static void AddPositionX(this Transform transform, float x)
		{
			Vector3 position = transform.position;
			transform.position = new Vector3(position.x + x, position.y, position.z);
		}
	}
}
