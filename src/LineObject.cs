/*
 * Draws a straight segment between two points by stretching one UISprite. The sprite's bottom edge
 * sits on the start point, the sprite is turned toward the end point, and its height becomes the
 * distance between them. The overloads taking grid points also store those points as Line. The
 * position-only overloads leave Line as it was.
 */
using UnityEngine;
using Cross;

public class LineObject : MonoBehaviour
{

	[SerializeField] UISprite sprite = null;

	[SerializeField] float width;

	public Line Line { get; private set; }

	public void Set(float px1, float py1, float px2, float py2)
	{
		Set(Vector3.right * px1 + Vector3.up * py1, Vector3.right * px2 + Vector3.up * py2);
	}

	public void Set(int ix1, int iy1, int ix2, int iy2, float px1, float py1, float px2, float py2)
	{
		Set(new Cross.Point(ix1, iy1), new Cross.Point(ix2, iy2), Vector3.right * px1 + Vector3.up * py1, Vector3.right * px2 + Vector3.up * py2);
	}

	public void Set(Cross.Point startPoint, Cross.Point endPoint, Vector3 startPosition, Vector3 endPosition)
	{
		if (sprite == null) {
			return;
		}
		// Line is set only when a sprite exists, so a missing sprite leaves the earlier Line in
		// place.
		Line = new Line(startPoint, endPoint);
		Set(startPosition, endPosition);
	}

	public void Set(Vector3 startPosition, Vector3 endPosition)
	{
		if (sprite == null)
		{
			return;
		}
        sprite.pivot = UIWidget.Pivot.Bottom;
        sprite.transform.SetLocalPosition (startPosition.x, startPosition.y, sprite.transform.localPosition.z);
		float x = endPosition.x - startPosition.x;
		float y = endPosition.y - startPosition.y;
		// Atan2 gives the angle from the +x axis, but a bottom-pivoted sprite grows along +y,
		// hence the 90° subtraction. From (0,0) to (0,10) the angle is 90°, so there is no turn,
		// and the height is 10.
		sprite.transform.localEulerAngles = new Vector3(0f, 0f, Mathf.Atan2(y, x) * 180f / Mathf.PI - 90f);
		// The length is truncated to whole units, so a length of 9.9 draws as 9.
		sprite.SetDimensions((int)width, (int)Mathf.Sqrt(x * x + y * y));
	}

	public void ChangeSprite(string spriteName)
	{
		if (sprite == null || string.IsNullOrEmpty(spriteName))
		{
			return;
		}
		sprite.spriteName = spriteName;
	}
}
