using UnityEngine;

/// <summary>
/// StagePoint
/// ステージのポイントを制御する.
/// </summary>
public class StagePoint : MonoBehaviour
{
	/// <summary>
	/// アタッチされたスプライト
	/// </summary>
	[SerializeField]
	private UISprite sprite;

	/// <summary>
	/// アタッチされたコライダー
	/// </summary>
	[SerializeField]
	private Collider collider;

	/// <summary>
	/// ID
	/// </summary>
	public int Index
	{
		get;
		private set;
	}

	/// <summary>
	/// ポイント
	/// </summary>
	public Cross.Point Point
	{
		get;
		private set;
	}

	/// <summary>
	/// コライダー
	/// </summary>
	public Collider Collider
	{
		get
		{
			return collider;
		}
	}

	/// <summary>
	/// セットアップ
	/// </summary>
	/// <param name="index">ID</param>
	/// <param name="x">ポイントX</param>
	/// <param name="y">ポイントY</param>
	public void Set(int index, int x, int y)
	{
		// Index is computed by the caller from grid position, and no uniqueness is checked here.
		Index = index;
		Point = new Cross.Point(x, y);
	}

	/// <summary>
	/// スプライトの変更
	/// </summary>
	/// <param name="spriteName">スプライト名</param>
    public void ChangeSprite(string spriteName)
    {
        // Null or empty names are ignored, so the current sprite stays.
        if (sprite == null || string.IsNullOrEmpty(spriteName))
            return;

        sprite.spriteName = spriteName;
    }
}
