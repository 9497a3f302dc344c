using UnityEngine;
using System.Collections.Generic;
using Cross;

/// <summary>
/// Stage problem strings and the built-in stages.
/// A problem string is W_H_x1_y1_..._xn_yn: columns, rows, then the path's points in drawing
/// order, 1-based.
/// </summary>
public static class StageData
{
	const string CurrentDafaultStageKey = "StageData.CurrentDafaultStageKey";

	static string[] defaultStages;

	/// <summary>
	/// The built-in stages' problem strings, one a line of Resources/StageData.txt.
	/// </summary>
	static string[] DefaultStages
	{
		get
		{
			if (defaultStages == null) {
				TextAsset asset = Resources.Load<TextAsset>("StageData");
				defaultStages = asset == null ? new string[0] : asset.text.Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
			}
			return defaultStages;
		}
	}

	public static int DefaultStageCount
	{
		get { return DefaultStages.Length; }
	}

	/// <summary>
	/// The first built-in stage not yet cleared, from 1 up to DefaultStageCount.
	/// </summary>
	public static int CurrentDafaultStage
	{
		get { return Mathf.Clamp(PlayerPrefs.GetInt(CurrentDafaultStageKey, 1), 1, DefaultStageCount); }
		set
		{
			PlayerPrefs.SetInt(CurrentDafaultStageKey, Mathf.Clamp(value, 1, DefaultStageCount));
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// The built-in stage stageId (1-based); null when there is none.
	/// </summary>
	public static Stage LoadDefaultStage(int stageId)
	{
		if (stageId < 1 || DefaultStageCount < stageId) {
			return null;
		}
		return Deserialize(stageId, DefaultStages[stageId - 1]);
	}

	public static string Serialize(Stage stage)
	{
		List<string> values = new List<string> { stage.Size.x.ToString(), stage.Size.y.ToString() };
		for (int i = 0; i < stage.VertexCount; i++) {
			values.Add(stage.Vertex(i).x.ToString());
			values.Add(stage.Vertex(i).y.ToString());
		}
		return string.Join("_", values.ToArray());
	}

	public static Stage Deserialize(int id, string source)
	{
		return Deserialize(id, false, false, false, false, 0f, 0, string.Empty, source);
	}

	/// <summary>
	/// The stage of a problem string; null when the string is not one.
	/// </summary>
	public static Stage Deserialize(int id, bool status, bool favorite, bool clear, bool trySolve, float rate, int myRate, string userName, string problem)
	{
		if (string.IsNullOrEmpty(problem)) {
			return null;
		}
		string[] values = problem.Split('_');
		if (values.Length < 2 || values.Length % 2 != 0) {
			return null;
		}
		int[] numbers = new int[values.Length];
		for (int i = 0; i < values.Length; i++) {
			if (!int.TryParse(values[i], out numbers[i])) {
				return null;
			}
		}
		int x = numbers[0], y = numbers[1];
		if (x < 1 || y < 1) {
			return null;
		}
		List<Point> points = new List<Point>();
		for (int i = 2; i < numbers.Length; i += 2) {
			if (numbers[i] < 1 || x < numbers[i] || numbers[i + 1] < 1 || y < numbers[i + 1]) {
				return null;
			}
			points.Add(new Point(numbers[i], numbers[i + 1]));
		}
		List<Line> lines = new List<Line>();
		for (int i = 1; i < points.Count; i++) {
			lines.Add(new Line(points[i - 1], points[i]));
		}
		Stage stage = new Stage(id, status, favorite, clear, trySolve, rate, myRate, userName, problem, x, y, lines);
		// A lone point makes no line, so it is added on its own.
		if (points.Count == 1) {
			stage.AddVertex(points[0].x, points[0].y);
		}
		return stage;
	}
}
