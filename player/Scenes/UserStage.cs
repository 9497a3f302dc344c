// The UserStage scene (community stages): the category tabs and their bar, one list per category with its pool of
// rows, the filter dialog and the search input.
using System.Linq;
using UnityEngine;
using static Player.Build;

namespace Player {
	public static partial class Scenes {
		/// <summary>Creator icons 1..UserIcons, as the produce scene's icon choice offers them.</summary>
		public const int UserIcons = 8;

		public static GameObject UserStage() {
			var root = Root("UserStage");
			Label(root, "SceneTitle", "User Stages", 0, 440);
			BackButton(root);

			// The tabs: a template item and the bar under a panel that the front slides, the category title above.
			var front = Obj("Front", root, 0, 360);
			var background = Sprite(front, "TabBackground", "tab_background", 0, 0, 1, 60);
			background.transform.localScale = new Vector3(Screen.width, 1, 1);
			var itemPanel = Add<UIPanel>(Obj("TabPanel", front));
			var item = Obj("Item", itemPanel.gameObject);
			Add<UIButton>(item);
			Add<BoxCollider>(item, "size", new Vector3(120, 60, 0));
			var itemLabel = Label(item, "Tab", "");
			var itemBackground = Sprite(item, "TabItem", "tab_item", 0, 0, 120, 60);
			Add<UserStageCategoryItem>(item, "label", itemLabel, "leftSprite", Sprite(item, "TabLeft", "tab_left", -60, 0, 10, 60),
				"rightSprite", Sprite(item, "TabRight", "tab_right", 60, 0, 10, 60), "backgroundSprite", itemBackground, "space", new Vector2(10, 0));
			var bar = Sprite(itemPanel.gameObject, "TabBar", "tab_bar", 0, -30, 120, 6);
			Add<UserStageCategoryItemBar>(bar.gameObject, "sprite", bar, "speed", 40f);
			var title = Label(front, "CategoryTitle", "", 0, -50);
			Add<UserStageFront>(front, "item", item, "background", background, "itemPanel", itemPanel, "titleLabel", title, "bar", bar.gameObject);

			SearchInput(root, 120, 430);
			var filter = FilterDialog(root);
			var filterButton = Button(root, "FilterButton", 250, 430);
			Add<UIButton>(filterButton).onClick.Add(new EventDelegate(filter, "Play"));

			// The lists: the template category under the row that slides, the pivot where the current one stands.
			var pivot = Obj("Pivot", root, 0, -60);
			var horizontal = Obj("Horizontal", root, 0, -60);
			var category = CategoryList(horizontal, "Category");
			category.gameObject.SetActive(false);

			Add<UserStageManager>(root, "header", front, "category", category, "pivot", pivot, "horizontal", horizontal,
				"categorySpeed", new SpeedPerTime(1f, 5f), "adjustRange", 1f, "searchFilter", filter,
				"categoryList", new System.Collections.Generic.List<UserStageCategory>());
			Parts("UserStage", root);
			return root;
		}

		/// <summary>A list of stages: a scrolled panel with a pool of 20 rows, its loading, empty label and touch filter.</summary>
		public static UserStageCategory CategoryList(GameObject parent, string name) {
			const int height = 660;
			var go = Obj(name, parent);
			var list = Obj("StageList", go);
			var panel = Add<UIPanel>(list, "baseClipRegion", new Vector4(0, 0, Screen.width, height));
			var scroll = Add<UIScrollView>(list, "customMovement", new Vector2(0, 1));
			// Rows above the limit top move below the last one while scrolling up, and back while scrolling down.
			var limitTop = Obj("LimitTop", go, 0, height / 2 + 170);
			var limitBottom = Obj("LimitBottom", go, 0, height / 2 + 170 - 2200);
			var prototype = StageRow(list, "Stage", height / 2 - 55);
			prototype.gameObject.SetActive(false);
			var rows = new System.Collections.Generic.List<UserStageIndex>();
			for (int i = 0; i < 20; i++) rows.Add(StageRow(list, "Stage " + i, height / 2 - 55 - 110 * i));
			var loading = Sprite(go, "ListLoading", "loading").gameObject;
			loading.SetActive(false);
			var filter = Button(go, "ListFilter", 0, 0, Screen.width, height);
			filter.SetActive(false);
			var empty = Label(go, "EmptyLabel", "No stages");
			empty.gameObject.SetActive(false);
			return Add<UserStageCategory>(go, "stage", prototype, "panel", panel, "scrollView", scroll, "limitTop", limitTop,
				"limitBottom", limitBottom, "vertical", list, "loading", loading, "filter", filter, "indexEmpty", empty, "stageList", rows);
		}

		static UIAtlas userAtlas;

		/// <summary>The atlas of the creator icons and the country flags.</summary>
		static UIAtlas UserAtlas() {
			if (userAtlas == null) {
				userAtlas = new UIAtlas();
				for (int i = 1; i <= UserIcons; i++) userAtlas.spriteList.Add(new UISpriteData { name = "user_icon_" + i });
				foreach (var country in System.Enum.GetNames(typeof(Cross.CountryCode)))
					if (country != "Default") userAtlas.spriteList.Add(new UISpriteData { name = country });
			}
			return userAtlas;
		}

		static UserStageIndex StageRow(GameObject parent, string name, float y) {
			var row = Button(parent, name, 0, y, 600, 100);
			var size = Obj("Size", row);
			size.transform.localScale = new Vector3(600, 100, 1);
			var icon = Sprite(row, "Icon", "user_icon_1", -250, 0, 80, 80);
			icon.atlas = UserAtlas();
			var country = Sprite(row, "Country", "US", -250, -40, 30, 20);
			country.atlas = UserAtlas();
			var favorite = Sprite(row, "Favorite", "favorite", 250, 20, 40, 40);
			var check = Sprite(row, "Check", "check", 250, -20, 40, 40);
			var pickup = Sprite(row, "Pickup", "pickup", 200, 20, 40, 40);
			return Add<UserStageIndex>(row, "numberLabel", Label(row, "Number", "", -290, 30), "iconSprite", icon,
				"rateSprite", Sprite(row, "Rate", "rate", 0, -30, 0, 20), "countrySprite", country, "favoriteSprite", favorite,
				"checkSprite", check, "pickupSprite", pickup, "nameLabel", Label(row, "Name", "", -100, 25),
				"levelLabel", Label(row, "Level", "", -100, 0), "playLabel", Label(row, "Play", "", 100, 0), "size", size);
		}

		/// <summary>The search input: typing a creator's name and submitting it opens the Search scene.</summary>
		static void SearchInput(GameObject parent, float x, float y) {
			var go = Button(parent, "SearchInput", x, y, 200, 50);
			var input = Add<UIInput>(go, "label", Label(go, "SearchText", ""));
			input.defaultText = "Creator name";
			var button = Add<SearchButton>(go, "sceneCache", SceneCache.None, "out", SceneEffect.FadeOut, "in", SceneEffect.FadeIn,
				"input", input, "label", input.label);
			input.onSubmit.Add(new EventDelegate(button, "OnSubmit"));
		}

		static RadioText.Element Choice(int value, string jp, string us) {
			return new RadioText.Element { value = value, jpText = jp, usText = us };
		}

		/// <summary>Any size (0), then each grid size the editor makes.</summary>
		static RadioText.Element[] GridChoices() {
			var choices = new System.Collections.Generic.List<RadioText.Element> { Choice(0, "すべて", "Any") };
			for (int n = Define.GridMin; n <= Define.GridMax; n++) choices.Add(Choice(n, n.ToString(), n.ToString()));
			return choices.ToArray();
		}

		/// <summary>A choice with its label and - / + buttons; the choices are kept in PlayerPrefs under saveKey.</summary>
		static RadioText Radio(GameObject parent, string name, float y, params RadioText.Element[] elements) {
			var go = Obj(name, parent, 0, y);
			Label(go, name + "Name", name, -200, 0);
			var radio = Add<RadioText>(go, "label", Label(go, name + "Value", "", 0, 0), "element", elements, "saveKey", "UserStageFilter." + name);
			Add<UIButton>(Button(go, name + "Minus", -100, 0, 60, 60)).onClick.Add(new EventDelegate(radio, "Minus"));
			Add<UIButton>(Button(go, name + "Plus", 100, 0, 60, 60)).onClick.Add(new EventDelegate(radio, "Plus"));
			return radio;
		}

		/// <summary>The filter dialog: grid width and height, tried, cleared and the creator icons.</summary>
		static UserStageCategoryFilter FilterDialog(GameObject parent) {
			var go = Obj("FilterDialog", parent);
			var frontFilter = Button(go, "FilterDialogFilter", 0, 0, Screen.width, Screen.height);
			frontFilter.SetActive(false);
			var window = Sprite(go, "FilterWindow", "dialog", 0, 0, 560, 800).gameObject;
			var tween = Add<TweenPosition>(window, "from", new Vector3(0, -Screen.height, 0), "to", Vector3.zero, "duration", 0.2f);
			tween.enabled = false;
			Label(window, "FilterTitle", "Filter", 0, 360);
			var width = Radio(window, "Width", 280, GridChoices());
			var height = Radio(window, "Height", 200, GridChoices());
			var tried = Radio(window, "Tried", 120, Choice(-1, "すべて", "Any"), Choice(1, "挑戦済み", "Tried"), Choice(0, "未挑戦", "Not tried"));
			var cleared = Radio(window, "Cleared", 40, Choice(-1, "すべて", "Any"), Choice(1, "クリア済み", "Cleared"), Choice(0, "未クリア", "Not cleared"));
			var icons = new System.Collections.Generic.List<UserStageCategoryFilterIcon>();
			for (int i = 1; i <= UserIcons; i++) {
				var icon = Button(window, "FilterIcon " + i, -210 + 60 * ((i - 1) % 8), -60, 50, 50);
				icon.GetComponent<UISprite>().spriteName = "user_icon_" + i;
				Add<UIButton>(icon);
				icons.Add(Add<UserStageCategoryFilterIcon>(icon, "icon", icon.GetComponent<UISprite>(),
					"frame", Sprite(icon, "IconFrame", "icon_frame", 0, 0, 56, 56), "id", i, "select", true));
			}
			var iconManager = Add<UserStageCategoryFilterIconManager>(Obj("FilterIcons", window), "iconList", icons);
			var dialog = Add<UserStageCategoryFilter>(go, "frontFilter", frontFilter, "tweener", new System.Collections.Generic.List<UITweener> { tween },
				"appearance", new System.Collections.Generic.List<GameObject>(), "width", width, "height", height, "try", tried, "clear", cleared, "icon", iconManager);
			Add<UIButton>(Button(window, "FilterReset", -180, -300)).onClick.Add(new EventDelegate(dialog, "Reset"));
			Add<UIButton>(Button(window, "FilterCancel", 0, -300)).onClick.Add(new EventDelegate(dialog, "Vatu"));
			Add<UIButton>(Button(window, "FilterOk", 180, -300)).onClick.Add(new EventDelegate(dialog, "Settled"));
			go.SetActive(false);
			return dialog;
		}

		/// <summary>
		/// The Stage scene's parts for a community stage: the favourite mark on the board, and the result shown on a clear
		/// with its 1-5 stars, favourite, back to the list and the creator's other stages. Named to run before the parts
		/// that add to every result dialog (Ads, Share).
		/// </summary>
		static void Stage_AddUserResult(GameObject root) {
			var manager = root.GetComponent<StageManager>();
			var stageFavorite = MethodButton(root, "StageFavorite", manager, "Favorite", 50, 420);
			stageFavorite.GetComponent<UISprite>().SetDimensions(60, 60);

			GameObject panel;
			var resultRoot = SlideDialog(root, "UserResult", out panel);
			var result = Add<StageUserStageResult>(resultRoot, SlideDialogFields(resultRoot, panel));
			Label(panel, "UserResultLabel", "Clear!", 0, 200);
			var stars = new Rate[5];
			for (int i = 1; i <= 5; i++) {
				var star = Button(panel, "Star " + i, -160 + 80 * (i - 1), 100, 70, 70);
				stars[i - 1] = Add<Rate>(star, "index", i, "sprite", star.GetComponent<UISprite>());
			}
			var rate = Add<RateManager>(Obj("Stars", panel), "rate", stars);
			var favoriteBackground = Sprite(panel, "ResultFavoriteBackground", "favorite_background", 0, 0, 300, 80);
			var favorite = MethodButton(panel, "ResultFavorite", manager, "Favorite", 0, 0);
			MethodButton(panel, "ResultListButton", result, "UserStage", -120, -120);
			MethodButton(panel, "ResultOtherButton", result, "Other", 120, -120);
			Set(result, "rate", rate, "stageBackButton", root.GetComponentsInChildren<StageBackButton>(true)[0]);

			Set(manager, "userStageResult", result, "stagefavoriteSprite", stageFavorite, "resultfavoriteSprite", favorite,
				"resultfavoriteBackgroundSprite", favoriteBackground);
		}

		/// <summary>The rating of each stage row shown (its rate sprite is that many stars wide).</summary>
		static void Screen_UserStageRating(System.Text.StringBuilder sb) {
			foreach (var row in Game.Active().Select(g => g.GetComponent<UserStageIndex>()).Where(r => r != null && r.Rate > 0))
				sb.AppendLine("  " + row.name + " rating " + row.Rate + " of 5");
		}
	}
}
