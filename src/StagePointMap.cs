/*
 * Turns a Stage into an on-screen grid of points and lines, then routes touches on that grid to a
 * callback. Set clones a template point for each distinct in-range vertex and a template line for
 * each consecutive vertex pair. It places them inside the area's bounds and maps the stage's
 * 1-based coordinates to a 0-based [row, column] array. Each frame, touch or mouse input is
 * raycast and the hit point is passed to the callback. ContainsLine and JudgeAllLineClear compare
 * lines against the stage's lines, and a theme callback swaps sprite names on the templates and
 * all clones.
 */
using UnityEngine;

/// <summary>
/// StagePointMap
/// ステージのポイントをマップで管理する.
/// </summary>
public class StagePointMap : MonoBehaviour
{
    /// <summary>
	/// 操作用カメラ
	/// </summary>
	[SerializeField]
	private Camera camera;

	/// <summary>
	/// ポイントを表示する領域
	/// </summary>
	[SerializeField]
	private GameObject area;

	/// <summary>
	/// アタッチされたポイント
	/// </summary>
	[SerializeField]
	private StagePoint point;

	/// <summary>
	/// ダミーライン
	/// </summary>
	[SerializeField]
	private LineObject lineObject;

	/// <summary>
	/// 背景
	/// </summary>
	[SerializeField]
	private UISprite background;

	/// <summary>
	/// ポイントのマップ
	/// </summary>
	private StagePoint[,] pointMap;

	/// <summary>
	/// 判定ポイント
	/// </summary>
	private RaycastHit raycastHit = new RaycastHit();

	/// <summary>
	/// タッチイベント
	/// </summary>
	private System.Action<StagePoint, TouchPhase, RaycastHit> touchEvent;

	/// <summary>
	/// ライン対象リスト
	/// </summary>
	private System.Collections.Generic.List<LineObject> lineList;

	/// <summary>
	/// ステージ
	/// </summary>
	public Stage Stage
	{
		get;
		private set;
	}

	/// <summary>
	/// ステージの行列
	/// </summary>
	public Cross.Point Size
	{
		get
		{
			if (pointMap == null)
				return new Cross.Point(0, 0);

			// pointMap is indexed [row, column], so Size gives columns as x and rows as y: a map
			// of 3 rows and 4 columns returns (4, 3).
			return new Cross.Point(pointMap.GetLength(1), pointMap.GetLength(0));
		}
	}

	/// <summary>
	/// セットアップ
	/// </summary>
	/// <param name="index">id</param>
	/// <param name="x">ステージのポイントX</param>
	/// <param name="y">ステージのポリントY</param>
	/// <param name="touchEvent">タッチイベント</param>
	/// <returns>セットアップが成功したか</returns>
	public bool Set(int index, int x, int y, System.Action<StagePoint, TouchPhase, RaycastHit> touchEvent)
	{
		// A zero dimension fails before any state is touched; otherwise a fresh Stage is built
		// from x and y.
		if (x == 0 || y == 0)
			return false;

		return Set(new Stage(true, x, y), touchEvent);
	}

	/// <summary>
	/// セットアップ
	/// デフォルトステージ用.
	/// </summary>
	/// <param name="stageId">ステージID</param>
	/// <param name="touchEvent">タッチイベント</param>
	/// <returns>セットアップが成功したか</returns>
	public bool Set(int stageId, System.Action<StagePoint, TouchPhase, RaycastHit> touchEvent)
	{
		// Loads the default stage by id; a null load is handled by the main overload, which hides
		// the templates and returns false.
		return Set(StageData.LoadDefaultStage(stageId), touchEvent);
	}

	/// <summary>
	/// セットアップ
	/// </summary>
	/// <param name="stage">ステージ</param>
	/// <param name="touchEvent">タッチイベント</param>
	/// <returns>セットアップが成功したか</returns>
	public bool Set(Stage stage, System.Action<StagePoint, TouchPhase, RaycastHit> touchEvent)
	{
		// Point positions come from area's transform, so without it nothing is stored or rebuilt.
		if (area == null)
			return false;

		Stage = stage;
		this.touchEvent = touchEvent;
	
		// Old points are destroyed before the new map is allocated, and the old array keeps those
		// references until it is replaced.
		if (pointMap != null)
		{
			for (int y = 0, yLength = pointMap.GetLength(0); y < yLength; y++)
			{
				for (int x = 0, xLength = pointMap.GetLength(1); x < xLength; x++)
				{
					if (pointMap[y, x] == null)
						continue;

					// ポイントを削除
					Cross.GameObjectCustom.Destroy(pointMap[y, x].gameObject);
				}
			}
		}

		// With no stage the templates are hidden and false is returned; lineList is left as it
		// was.
		if (Stage == null)
		{
			// アタッチしてあるポイントを非表示にする
			if (point.gameObject.activeSelf)
				point.gameObject.SetActive(false);

			// ダミーラインを非表示にする
			if (lineObject.gameObject.activeSelf)
				lineObject.gameObject.SetActive(false);

			return false;
		}

		// 行列を取得
		var stageSize = Stage.Size;
		// Rows come from the stage's y size and columns from its x size.
		pointMap = new StagePoint[stageSize.y, stageSize.x];

		// 配置可能な行列を取得
		int rowCount = pointMap.GetLength(0);
		int columnCount = pointMap.GetLength(1);
		// An empty grid fails after pointMap has already been replaced, taking the old lines with the
		// old points.
		if (stageSize.x == 0 || stageSize.y == 0)
		{
			RemoveAllLine();
			lineList = new System.Collections.Generic.List<LineObject>();
			return false;
		}

		// ポイント間
		float pointInterval_x = (area.transform.localScale.x / Mathf.Max(1, stageSize.x - 1));
		// The spacing spreads points across the area edge to edge. A width of 400 with 5 columns
		// gives 400 / 4 = 100. Max(1, …) keeps a single column from dividing by zero. startPoint
		// is the area's top-left corner: x steps right and y steps down from it.
		float pointInterval_y = (area.transform.localScale.y / Mathf.Max(1, stageSize.y - 1));

		// スタートポイント
		var startPoint = new Vector3(
					area.transform.localPosition.x + (area.transform.localScale.x * -0.5f),
					area.transform.localPosition.y + (area.transform.localScale.y * 0.5f),
					area.transform.localPosition.z);

		// Holds every vertex seen so far. A path may return to a point, and a repeat must not
		// clone a second object into the same cell.
		var list = new System.Collections.Generic.List<Cross.Point>();

		// 頂点の座標
		for (int i = 0, length = Stage.VertexCount; i < length; i++)
		{
			var vertex = Stage.Vertex(i);

			bool already = false;
			for (int j = 0, jLength = list.Count; j < jLength; j++)
			{
				if (list[j] == vertex)
				{
					already = true;
					break;
				}
			}

			// Every vertex is listed, repeat or not; only its first occurrence reaches the cloning
			// below.
			list.Add(vertex);

			if (already)
				continue;

			// Vertex coordinates are 1-based, so vertex (1, 1) becomes cell [0, 0].
			vertex.x--;
			vertex.y--;

			// 配置可能チェック
			if (vertex.x < 0 || columnCount <= vertex.x
				|| vertex.y < 0 || rowCount <= vertex.y)
			{
				// An out-of-range vertex gets no point, and its cell stays null.
				continue;
			}

			// コピー作成
			var pointClone = Cross.GameObjectCustom.Clone(point.gameObject).GetComponent<StagePoint>();
			// Each point index is y times the column count plus x.
			pointClone.Set((vertex.y * stageSize.x) + vertex.x, vertex.x, vertex.y);

			// 座標設定
			Cross.TransformCustom.SetLocalPosition(pointClone.transform,
				startPoint.x + (pointInterval_x * vertex.x),
				startPoint.y - (pointInterval_y * vertex.y),
				pointClone.transform.localPosition.z);

			// 有効化
			if (!pointClone.gameObject.activeSelf)
				pointClone.gameObject.SetActive(true);

			// アタッチゲームオブジェクトの名前を変更
			pointClone.name += " " + vertex.y + "-" + vertex.x;

			// マップに登録
			pointMap[vertex.y, vertex.x] = pointClone;
		}

		// Without a template line the method fails here, after the new points are already placed.
		if (lineObject == null)
			return false;

		// ダミーラインを無効に
		if (lineObject.gameObject.activeSelf)
			lineObject.gameObject.SetActive(false);

		// ラインの初期化
		RemoveAllLine();
		// The old line objects are destroyed, and then the list itself is replaced.
		lineList = new System.Collections.Generic.List<LineObject>();

		// アタッチ済みのダミーラインを無効にする
		if (lineObject.gameObject.activeSelf)
			lineObject.gameObject.SetActive(false);

		// ダミーラインから必要数クローンを作る
		for (int i = 0, length = Stage.VertexCount - 1; i < length; i++)
		{
			// One clone per consecutive vertex pair, so n vertices give at most n − 1 lines: 4
			// vertices give up to 3.
			var clone = Cross.GameObjectCustom.Clone(lineObject.gameObject).GetComponent<LineObject>();
			clone.name = clone.name + " " + i;

			// 点選択
			var vertex1 = Stage.Vertex(i);
			var vertex2 = Stage.Vertex(i + 1);

			// ポイント番号を変動
			vertex1.x--;
			// The same 1-based to 0-based shift as for points, so each endpoint names the cell
			// whose point position the line takes.
			vertex1.y--;
			vertex2.x--;
			vertex2.y--;

			// 配置可能チェック
			if (vertex1.x < 0 || columnCount <= vertex1.x
				|| vertex1.y < 0 || rowCount <= vertex1.y
				|| vertex2.x < 0 || columnCount <= vertex2.x
				|| vertex2.y < 0 || rowCount <= vertex2.y)
			{
				// The clone is not listed, so it is destroyed here.
				Cross.GameObjectCustom.Destroy(clone.gameObject);
				continue;
			}

			// ラインの座標指定
			clone.Set(vertex1.x, vertex1.y, vertex2.x, vertex2.y,
				pointMap[vertex1.y, vertex1.x].transform.localPosition.x,
				pointMap[vertex1.y, vertex1.x].transform.localPosition.y,
				pointMap[vertex2.y, vertex2.x].transform.localPosition.x,
				pointMap[vertex2.y, vertex2.x].transform.localPosition.y);

			// 有効化
			if (!clone.gameObject.activeSelf)
				clone.gameObject.SetActive(true);

			// 始点と終点が同じ時は無効
			if (clone.Line.start == clone.Line.end && clone.gameObject.activeSelf)
				clone.gameObject.SetActive(false);

			// リストに追加
			lineList.Add(clone);
		}

    	// テーマの登録
    	Global.RegisterTheme(ChangeTheme);

    	// テーマの更新
    	Global.UpdateTheme();

		// Only a complete setup reaches this point; each one calls RegisterTheme and applies the
		// current theme.
		return true;
	}

	/// <summary>
	/// 自身の起動後
	/// </summary>
	private void Start()
	{
		// ポイントの無効
		if (point != null && point.gameObject.activeSelf)
			point.gameObject.SetActive(false);
	}

	/// <summary>
	/// 生存中は毎回呼び出される
	/// </summary>
	private void Update()
	{
		// Input is polled every frame rather than through events.
		TouchEvent();
	}

	/// <summary>
	/// タッチイベント
	/// </summary>
	private void TouchEvent()
	{
		// With no callback, for example after RemoveAllTouchEvent, input is not read at all.
		if (touchEvent == null)
			return;

		// ヒット
		StagePoint hitPoint = null;

		// タッチフェーズ
		TouchPhase phase = TouchPhase.Began;

		// 判定
		bool hit = false;

		// タッチ入力による操作
		if (Input.touchCount > 0)
		{
        	// Only the first touch is used, and any touch takes precedence over the mouse.
        	var touch = Input.GetTouch(0);
        	hitPoint = JudgeHit(touch.position, out hit);
        	phase = touch.phase;
		}
    	// マウスによる操作
    	else if (Input.GetMouseButtonDown(0))
    	{
    		// Mouse down, up and held map to Began, Ended and Moved. Down is tested first, so a
    		// press and release in one frame counts as Began.
    		hitPoint = JudgeHit(Input.mousePosition, out hit);
    		phase = TouchPhase.Began;
    	}
    	else if (Input.GetMouseButtonUp(0))
    	{
    		hitPoint = JudgeHit(Input.mousePosition, out hit);
    		phase = TouchPhase.Ended;
    	}
    	else if (Input.GetMouseButton(0))
    	{
    		hitPoint = JudgeHit(Input.mousePosition, out hit);
    		phase = TouchPhase.Moved;
    	}

		// ヒットしていた
		if (hit)
			touchEvent(hitPoint, phase, raycastHit);
	}

	/// <summary>
	/// 判定処理
	/// </summary>
	/// <param name="touchPosition">判定領域</param>
	/// <param name="hit">ヒットしたか</param>
	/// <returns>ポイント</returns>
	private StagePoint JudgeHit(Vector3 touchPosition, out bool hit)
	{
		// 判定
		hit = false;

		// 判定していない
		if (pointMap == null ||
			camera == null ||
			!Physics.Raycast(camera.ScreenPointToRay(touchPosition), out raycastHit))
		{
			// A missing map or camera, or a ray that hits nothing, reports no hit and the callback
			// is not called.
			return null;
		}

		// 判定対象
		hit = true;

		// ポイントのコライダーで判定
		for (int y = 0, yLength = pointMap.GetLength(0); y < yLength; y++)
		{
			for (int x = 0, xLength = pointMap.GetLength(1); x < xLength; x++)
			{
				if (pointMap[y, x] == null)
					continue;

				// A point is matched by identity of its collider with the one the ray hit.
				if (pointMap[y, x].Collider != raycastHit.collider)
					continue;

				// ステージポイントを返す
				return pointMap[y, x];
			}
		}

		// 背景のコライダーで判定
		if (background != null && background.collider != raycastHit.collider)
		{
			// 判定しないで通過させる
			hit = false;
		}

		// When no point matched, hit stays true only if the background's collider was hit or there
		// is no background. The callback then gets a null point with the raycast data.
		return null;
	}

	/// <summary>
	/// ラインが含まれているかを取得する
	/// </summary>
	/// <param name="line">ライン情報</param>
	/// <returns>含まれているか</returns>
	public bool ContainsLine(Line line)
	{
		if (lineList == null || lineList.Count <= 0)
			return false;

		for (int i = 0, length = lineList.Count; i < length; i++)
		{
			if (lineList[i] == null)
				continue;

			// Matching relies on Line.Equal, not reference identity.
			if (!lineList[i].Line.Equal(line))
				continue;

			return true;
		}

		return false;
	}

	/// <summary>
	/// 全てのラインが存在するか
	/// </summary>
	/// <param name="lineObjectList">比較対象ラインリスト</param>
	/// <returns>ない時、trueがあった時falseを返す</returns>
	public bool JudgeAllLineClear(System.Collections.Generic.List<LineObject> lineObjectList)
	{
		// Two empty line sets count as all cleared.
		if (lineList == null || lineList.Count <= 0)
		{
			if (lineObjectList == null || lineObjectList.Count <= 0)
				return true;
		}

		// If the stage has more lines than the given list, they cannot all be matched, so this
		// returns false early.
		if (lineList != null && lineObjectList != null && lineList.Count > lineObjectList.Count)
			return false;
		
		// Copies skip null entries so that removal below only touches real lines.
		var tempBackbone = new System.Collections.Generic.List<LineObject>();
		for (int i = 0, length = lineList.Count; i < length; i++)
		{
			if (lineList[i] == null)
				continue;

			tempBackbone.Add(lineList[i]);
		}

		var tempTarget = new System.Collections.Generic.List<LineObject>();
		for (int i = 0, length = lineObjectList.Count; i < length; i++)
		{
			if (lineObjectList[i] == null)
				continue;

			tempTarget.Add(lineObjectList[i]);
		}

		// ラインオブジェクトを抜いていく
		for (int i = tempBackbone.Count - 1; i >= 0; i--)
		{
			for (int j = tempTarget.Count - 1; j >= 0; j--)
			{
				// ラインを比較
				if (!tempBackbone[i].Line.Equal(tempTarget[j].Line))
					continue;

				// Each match removes one line from each copy, so one drawn line cannot cover two
				// stage lines. Only two empty copies mean success: 3 stage lines against 4 drawn
				// lines with 3 matches leave 1 drawn line, which gives false.
				tempBackbone.RemoveAt(i);
				tempTarget.RemoveAt(j);
				break;
			}	
		}

		// ステージのラインを全て消した時
		return tempBackbone.Count == 0 && tempTarget.Count == 0;
	}

	/// <summary>
	/// すべてのタッチイベント削除
	/// </summary>
	public void RemoveAllTouchEvent()
	{
		if (touchEvent == null)
			return;

		touchEvent = null;
	}

	/// <summary>
	/// ステージのラインを全て削除
	/// </summary>
	public void RemoveAllLine()
	{
		// Destroys the line objects but leaves their entries in the list; Set replaces the list
		// right after calling this.
		if (lineList == null)
			return;

		for (int i = 0, length = lineList.Count; i < length; i++)
		{
			if (lineList[i] == null)
				continue;

			// ラインを削除
			Cross.GameObjectCustom.Destroy(lineList[i].gameObject);
		}
	}

	/// <summary>
	/// ポイントを取得
	/// </summary>
	/// <param name="x">x座標</param>
	/// <param name="y">y座標</param>
	/// <returns>ポイント</returns>
	public StagePoint StagePoint(int x, int y)
	{
		if (pointMap == null || pointMap.Length <= 0)
			return null;

		// x and y are 1-based like the vertices: StagePoint(1, 1) returns cell [0, 0], and
		// anything out of range returns null.
		int yLength = pointMap.GetLength(0);
		int xLength = pointMap.GetLength(1);

		// ポイント番号を変動
		x--;
		y--;

		if (x < 0 || xLength <= x || y < 0 || yLength <= y)
			return null;

		return pointMap[y, x];
	}

	/// <summary>
	/// テーマの登録コールバック
	/// </summary>
	/// <param name="theme">テーマ</param>
	private void ChangeTheme(Theme theme)
	{
        // Sprite names are numbered from 1: a theme value of 0 gives g_point_1 and g_line_1_1.
        int index = (int)theme + 1;

        string  targetPointSpriteName = "g_point_" + index;

		// アタッチされたポイントのスプライト変更
		if (point != null)
			point.ChangeSprite(targetPointSpriteName);
		
		// ポイントのスプライト変更
		if (pointMap != null && pointMap.Length > 0)
		{
			for (int y = 0, yLength = pointMap.GetLength(0); y < yLength; y++)
			{
				for (int x = 0, xLength = pointMap.GetLength(1); x < xLength; x++)
				{
					if (pointMap[y, x] == null)
						continue;

					pointMap[y, x].ChangeSprite(targetPointSpriteName);
				}
			}
		}

		// ラインのスプライト変更
        string  targetLineSpriteName = "g_line_" + index + "_1";
		// The templates are restyled too, so clones made by a later Set start with the current
		// theme's sprites.
		if (lineObject != null)
			lineObject.ChangeSprite(targetLineSpriteName);
		
		// ラインのスプライト変更
		if (lineList != null && lineList.Count > 0)
		{
			for (int i = 0, length = lineList.Count; i < length; i++)
			{
				if (lineList[i] == null)
					continue;

				lineList[i].ChangeSprite(targetLineSpriteName);
			}
		}
	}
}
