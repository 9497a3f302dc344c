// The board of a stage (Stage, StageCreate and StageView scenes): the camera, the area and background, the point and
// line templates that StagePointMap and StageBace clone, and the start and current markers. Point clones are named
// "Point <row>-<column>" (0-based) by StagePointMap; the player's trace command takes the "<row>-<column>" part.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using static Player.Build;

namespace Player {
	public static partial class Scenes {
		/// <summary>The board objects a StageBace subclass looks up.</summary>
		public class BoardParts {
			public GameObject Board;
			public Camera Camera;
			public StagePointMap Map;
			public LineObject Line;
			public UISprite Start, Current;

			/// <summary>StageBace's serialized fields, for Add&lt;StageManager&gt;(root, parts.Fields.Concat(...)).</summary>
			public object[] Fields {
				get { return new object[] { "stagePointMap", Map, "lineObject", Line, "startPoint", Start, "currentPoint", Current }; }
			}
		}

		public const string PointName = "Point";

		/// <summary>A board under root, centred at (x, y); its grid spans size x size world units (one unit a pixel).</summary>
		public static BoardParts Board(GameObject root, float x = 0, float y = -20, float size = 400) {
			var camera = Add<Camera>(Obj("BoardCamera", root));
			var board = Obj("Board", root, x, y);
			var area = Obj("Area", board);
			area.transform.localScale = new Vector3(size, size, 1);
			var background = Sprite(board, "Background", "g_board", 0, 0, (int)size + 80, (int)size + 80);
			Add<BoxCollider>(background.gameObject, "size", new Vector3(size + 80, size + 80, 0));

			// Points lie in front of the background (nearer the camera), so a touch on a point hits the point.
			var point = Sprite(board, PointName, "g_point_1", 0, 0, 80, 80);
			point.transform.localPosition = new Vector3(0, 0, -1);
			var pointCollider = Add<BoxCollider>(point.gameObject, "size", new Vector3(80, 80, 0));
			Add<StagePoint>(point.gameObject, "sprite", point, "collider", pointCollider);
			point.gameObject.SetActive(false);

			var stageLine = LineTemplate(board, "StageLine", "g_line_1_1", 8);
			var line = LineTemplate(board, "Line", "g_line_1_2", 12);

			var start = Sprite(board, "StartPoint", "g_point_start_1", 0, 0, 100, 100);
			start.transform.localPosition = new Vector3(0, 0, -2);
			start.gameObject.SetActive(false);
			var current = Sprite(board, "CurrentPoint", "g_point_now_1", 0, 0, 100, 100);
			current.transform.localPosition = new Vector3(0, 0, -2);
			current.gameObject.SetActive(false);

			var map = Add<StagePointMap>(board, "camera", camera, "area", area, "point", point.gameObject,
				"lineObject", stageLine, "background", background);
			return new BoardParts { Board = board, Camera = camera, Map = map, Line = line, Start = start, Current = current };
		}

		static LineObject LineTemplate(GameObject board, string name, string spriteName, float width) {
			var sprite = Sprite(board, name, spriteName, 0, 0, (int)width, 0);
			var line = Add<LineObject>(sprite.gameObject, "sprite", sprite, "width", width);
			sprite.gameObject.SetActive(false);
			return line;
		}

		/// <summary>Board objects are left out of the screen's object list: Screen_Board prints the board instead.</summary>
		public static bool OnBoard(GameObject go) {
			for (var t = go.transform; t != null; t = t.parent)
				if (t.GetComponent<StagePointMap>() != null) return true;
			return false;
		}

		/// <summary>"row-column" of a board point, as in its object name.</summary>
		static string Name(Cross.Point p) { return p.y + "-" + p.x; }

		static string Name(Line line) { return Name(line.start) + "/" + Name(line.end); }

		/// <summary>The point at a local position of the board, by name; "?" when none is there.</summary>
		static string PointAt(StagePointMap map, Vector3 localPosition) {
			var point = map.GetComponentsInChildren<StagePoint>().FirstOrDefault(p =>
				p.transform.localPosition.x == localPosition.x && p.transform.localPosition.y == localPosition.y);
			return point == null ? "?" : Name(point.Point);
		}

		/// <summary>Each board: its points, the stage's lines, the lines drawn, the path and the markers.</summary>
		static void Screen_Board(StringBuilder sb) {
			foreach (var go in Game.Active()) {
				var stage = go.GetComponent<StageBace>();
				if (stage == null) continue;
				var map = (StagePointMap)Build.Get(stage, "stagePointMap");
				if (map == null || !map.gameObject.activeInHierarchy) continue;

				var size = map.Size;
				var points = map.GetComponentsInChildren<StagePoint>().Select(p => Name(p.Point));
				sb.AppendLine("  board " + size.x + "x" + size.y + ": points " + string.Join(" ", points));
				var stageLines = (List<LineObject>)Build.Get(map, "lineList");
				if (stageLines != null)
					sb.AppendLine("    lines " + string.Join(" ", stageLines.Where(l => l != null && l.gameObject.activeSelf).Select(l => Name(l.Line))));

				// Drawn lines: the active clones of the line template, but the pending one that follows the finger.
				var template = (LineObject)Build.Get(stage, "lineObject");
				var pending = (LineObject)Build.Get(stage, "currentLine");
				var drawn = map.GetComponentsInChildren<LineObject>().Where(l => l.name == template.name && l != pending);
				sb.AppendLine("    drawn " + string.Join(" ", drawn.Select(l => Name(l.Line))));

				var path = (List<StagePoint>)Build.Get(stage, "stagePointList");
				if (path != null && path.Count > 0)
					sb.AppendLine("    path " + string.Join(" ", path.Where(p => p != null).Select(p => Name(p.Point))));
				var start = (UISprite)Build.Get(stage, "startPoint");
				var current = (UISprite)Build.Get(stage, "currentPoint_inScene");
				if (start != null && start.gameObject.activeInHierarchy)
					sb.AppendLine("    start " + PointAt(map, start.transform.localPosition)
						+ (current != null ? ", current " + PointAt(map, current.transform.localPosition) : ""));
			}
		}
	}
}
