using UnityEngine;

/// <summary>
/// A move rate: speed spread over time frames, so (1, 10) covers a tenth of the remaining gap
/// each frame.
/// </summary>
[System.Serializable]
public class SpeedPerTime
{
	[SerializeField] float speed = 1f;
	[SerializeField] float time = 10f;

	public SpeedPerTime()
	{
	}

	public SpeedPerTime(float speed, float time)
	{
		this.speed = speed;
		this.time = time;
	}

	/// <summary>
	/// The fraction of the remaining gap to cover this frame.
	/// </summary>
	public float Speed()
	{
		return speed / time;
	}

	/// <summary>
	/// This frame's step toward a target distance away, with the sign of distance.
	/// </summary>
	public float Speed(float distance)
	{
		return distance * Speed();
	}
}
