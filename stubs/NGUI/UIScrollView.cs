// Stand-in for NGUI 3's UIScrollView and SpringPanel: a scroll moves the panel on the same object.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	// Scales each scroll per axis; (0, 0) stops scrolling.
	public Vector2 customMovement = new Vector2(1f, 0f);

	// Moves the panel by delta (scaled by customMovement) and its clip offset the other way,
	// so the clipped area stays where it was on screen.
	public void Scroll(Vector3 delta)
	{
		Vector3 move = new Vector3(delta.x * customMovement.x, delta.y * customMovement.y, 0f);
		transform.localPosition = transform.localPosition + move;
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null) panel.clipOffset = new Vector2(panel.clipOffset.x - move.x, panel.clipOffset.y - move.y);
	}
}

public class SpringPanel : MonoBehaviour
{
}
