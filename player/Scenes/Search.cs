// The Search scene: the stages of a creator name, or the other stages of a stage's creator, in one list.
using UnityEngine;
using static Player.Build;

namespace Player {
	public static partial class Scenes {
		public static GameObject Search() {
			var root = Root("Search");
			BackButton(root);
			var title = Label(root, "SearchTitle", "", 0, 360);
			var list = CategoryList(Obj("SearchList", root, 0, -60), "Category");
			Add<SearchManager>(root, "userStageCategory", list, "titleLabel", title);
			Parts("Search", root);
			return root;
		}
	}
}
