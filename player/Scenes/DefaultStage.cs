// The DefaultStage scene (stage select): PivotMove slides three page groups of 20 DefaultStageButtons ("StageButton 1"
// to "StageButton 20", labelled with their stage) past a pivot, with a page marker per page ("PageMarker 0", ...).
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using static Player.Build;

namespace Player {
	public static partial class Scenes {
		public static GameObject DefaultStage() {
			var root = Root("DefaultStage");
			var pages = Obj("Pages", root);
			var pivot = Obj("Pivot", pages);
			var groups = new List<DefaultStageGroup>();
			var offset = new Vector3(450, 0, 0);
			for (int g = 0; g < 3; g++) {
				// As PivotMove lays its links out: the second to the right of the pivot, the third to the left.
				var group = Obj("StageGroup" + (g + 1), pages, g == 0 ? 0 : g == 1 ? offset.x : -offset.x, 0);
				var buttons = new List<DefaultStageButton>();
				for (int i = 0; i < DefaultStageManager.PageIconCount; i++) {
					var button = Button(group, "StageButton " + (i + 1), -210 + 140 * (i % 4), 300 - 130 * (i / 4), 100, 100);
					var label = Add<UILabel>(button);
					buttons.Add(Add<DefaultStageButton>(button, "label", label));
				}
				groups.Add(Add<DefaultStageGroup>(group, "buttonList", buttons));
			}
			var pageArea = Obj("PageArea", pages, 0, -380);
			pageArea.transform.localScale = new Vector3(200, 1, 1);
			var marker = Button(pages, "PageMarker", 0, 0, 24, 24);
			var markerPoint = Add<PivotMovePoint>(marker, "sprite", marker.GetComponent<UISprite>(), "onColor", Color.white, "offColor", new Color(0.5f, 0.5f, 0.5f));
			marker.SetActive(false);
			var filter = Obj("PageFilter", pages);
			Add<BoxCollider>(filter, "size", new Vector3(Screen.width, Screen.height, 0));
			filter.SetActive(false);
			var pivotMove = Add<PivotMove>(pages, "pivot", pivot, "link", groups.Select(g => g.gameObject).ToArray(),
				"basePivotMovePoint", markerPoint, "pivotArea", pageArea, "pivotSpace", new Vector3(40, 0, 0),
				"lineOffset", offset, "filter", filter);

			Add<DefaultStageManager>(root, "pivotMove", pivotMove, "defaultStageGroupList", groups);
			BackButton(root);
			Parts("DefaultStage", root);
			return root;
		}

		/// <summary>The page groups that PivotMove has slid off the screen are not seen, nor found by name.</summary>
		public static bool OffScreen(GameObject go) {
			for (var t = go.transform; t != null; t = t.parent)
				if (t.GetComponent<DefaultStageGroup>() != null) return Mathf.Abs(t.position.x) >= Screen.width / 2f;
			return false;
		}

		static void Screen_StageSelect(StringBuilder sb) {
			foreach (var pivotMove in Game.Active().Select(g => g.GetComponent<PivotMove>()).Where(p => p != null))
				sb.AppendLine("  page " + Build.Get(pivotMove, "currentPage") + " of " + Build.Get(pivotMove, "page"));
		}
	}
}
