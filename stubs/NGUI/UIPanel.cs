// Stand-in for NGUI 3's UIPanel: depth, alpha and the clipping rectangle of a scrolled area.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	int mDepth;
	float mAlpha = 1f;
	Vector4 mClipRegion;
	Vector2 mClipOffset;

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public float alpha
	{
		get { return mAlpha; }
		set { mAlpha = value; }
	}

	// Center x, center y, width, height.
	public Vector4 baseClipRegion
	{
		get { return mClipRegion; }
		set { mClipRegion = value; }
	}

	public Vector2 clipOffset
	{
		get { return mClipOffset; }
		set { mClipOffset = value; }
	}
}
