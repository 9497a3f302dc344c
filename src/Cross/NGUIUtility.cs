using UnityEngine;

namespace Cross
{
	/// <summary>
	/// NGUI widget helpers.
	/// </summary>
	public static class NGUIUtility
	{
		/// <summary>
		/// The drawn width and height of the widget.
		/// </summary>
		public static Vector2 DrawingSize(this UIWidget widget)
		{
			Vector4 d = widget.drawingDimensions;
			return new Vector2(d.z - d.x, d.w - d.y);
		}
	}
}
