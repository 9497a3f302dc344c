/*
 * Shows stage categories as panels side by side in a horizontal strip and scrolls the strip so a
 * chosen panel lines up with a pivot. Start loads the user status and then the category list, and
 * LoadCategorySuccess clones one panel per category from a template, fills the header and plays
 * the panel nearest the pivot. A header click sets a target and points the per-frame update
 * delegate at AutoHorizontal, which steps the strip until the target is within adjustRange, then
 * snaps and plays it. A filter change rebuilds the panels through ResetCategoryAll.
 */
using System.Collections.Generic;
using UnityEngine;
using Cross;

public class UserStageManager : SceneBase
{
  #region 列挙
  public enum Mode
  {
    None,
    AutoHorizontal,
  }
  #endregion

  #region Unityエディタ設定変数
  [SerializeField]
  UserStageFront header;

  [SerializeField]
  UserStageCategory category;

  [SerializeField]
  GameObject pivot;

  [SerializeField]
  GameObject horizontal;

  [SerializeField]
  SpeedPerTime categorySpeed;

  /// <summary>
  /// Half-width of the band around the pivot, in world x units, inside which scrolling snaps and
  /// stops.
  /// </summary>
  [SerializeField]
  float adjustRange;

  [SerializeField]
  UserStageCategoryFilter searchFilter;

  /// <summary>
  /// Panels in left-to-right order; CurrentCategory drops null entries from it, so indexes can
  /// shift.
  /// </summary>
  [SerializeField]
  List<UserStageCategory> categoryList;
  #endregion

  #region メンバ変数
  /// <summary>
  /// Panel AutoHorizontal scrolls toward, set from Near after the first load and from a header
  /// click.
  /// </summary>
  UserStageCategory near;

  /// <summary>
  /// Backing value of CurrentIndex; read it through the property so it is clamped.
  /// </summary>
  int currentIndex;

  /// <summary>
  /// 更新処理デリゲート
  /// </summary>
  System.Action update;
  #endregion

  #region プロパティ
  public override Scene Scene { get {return Scene.UserStage;} }

  /// <summary>
  /// Scans for the non-null panel closest to the pivot in world distance, and the strict comparison
  /// keeps the earlier panel on a tie, so distances 3, 1, 1 pick index 1. Reading it also makes the
  /// result current; a null result leaves the current index as it was.
  /// </summary>
  public UserStageCategory Near
  {
    get
    {
      UserStageCategory nearTemp = null;
      float distance = 0f;
      for (int i = 0, max = categoryList.Count ; i < max ; i ++)
      {
        if (categoryList[i] == null) continue;

        if (nearTemp == null)
        {
          nearTemp = categoryList[i];
          distance = Vector3.Distance(pivot.transform.position, nearTemp.transform.position);
        }
        else if (distance > Vector3.Distance(pivot.transform.position, categoryList[i].transform.position))
        {
          nearTemp = categoryList[i];
          distance = Vector3.Distance(pivot.transform.position, nearTemp.transform.position);
        }
      }
      CurrentCategory = nearTemp;
      return nearTemp;
    }
  }

  UserStageCategory CurrentCategory
  {
    get
    {
      if (categoryList == null) return null;
      for (int i = categoryList.Count - 1 ; 0 <= i ; i --)
      {
        // Prunes missing panels before indexing, so the clamped index points at a live entry.
        if (categoryList[i] == null) categoryList.RemoveAt(i);
      }
      if (categoryList.Count <= 0) return null;
      return categoryList[CurrentIndex];
    }
    set
    {
      if (categoryList == null || value == null) return;
      for (int i = categoryList.Count - 1 ; 0 <= i ; i --)
      {
        if (categoryList[i] == null) categoryList.RemoveAt(i);
        // The bounds check covers the slot just removed when it was the last one; a value not in
        // the list leaves the index unchanged.
        if (i < categoryList.Count && categoryList[i] == value) CurrentIndex = i;
      }
    }
  }

  /// <summary>
  /// Clamps into 0..Count-1 on both read and write: with 3 panels, 5 becomes 2 and -2 becomes 0;
  /// with none it becomes -1, so callers check Count first.
  /// </summary>
  int CurrentIndex
  {
    get
    {
      if (categoryList.Count <= currentIndex) currentIndex = categoryList.Count - 1;
      else if (currentIndex < 0) currentIndex = 0;
      return currentIndex;
    }
    set
    {
      currentIndex = value;
      if (categoryList.Count <= currentIndex) currentIndex = categoryList.Count - 1;
      else if (currentIndex < 0) currentIndex = 0;
    }
  }
  #endregion

  #region 継承メソッド
  //■初期化
  protected override void Start()
  {
    base.Start();

    // Loading stays on through both requests; LoadCategorySuccess turns it off at its end.
    Loading.On();
    Service.LoadUserStatus(
      (Receiver.UserStatus user) =>
      {
        Service.LoadCategoryList(
          LoadCategorySuccess,
          null,
          null);
      });
  }

  //■更新
  void Update()
  {
    if (update != null) update();

    // Tested after update runs, so the frame in which AutoHorizontal switches to None already
    // skips header.Move.
    if (header != null && update == AutoHorizontal)
    {
      header.Move(horizontal, categoryList);
    }
  }
  #endregion

  #region 独自メソッド
  void LoadCategorySuccess (JsonOperation jo)
  {
    if (jo == null || header == null) return;

    if (searchFilter != null)
    {
      // Removing before adding keeps a single subscription if this runs again.
      searchFilter.SettledEvent -= ResetCategoryAll;    // 削除
      searchFilter.SettledEvent += ResetCategoryAll;
    }

    Receiver.UserStageCategory json = jo.GetJson<Receiver.UserStageCategory>();

    if (json == null || json.categoryList == null || json.categoryList.Length <= 0) return;

    List<Receiver.UserStageCategory.Data> categoryDataList = new List<Receiver.UserStageCategory.Data>();
    for (int i = 0, max = json.categoryList.Length ; i < max ; i ++)
    {
      if (json.categoryList[i] == null) continue;
      categoryDataList.Add(json.categoryList[i]);
    }
    if (categoryDataList == null || categoryDataList.Count <= 0) return;

    int placedCount = 0;
    // The template is active only while the clones are taken and is hidden afterwards.
    if (!category.gameObject.activeSelf) category.gameObject.SetActive(true);
    for (int i = 0, max = categoryDataList.Count ; i < max ; i ++)
    {
      if (categoryDataList[i] == null) continue;
      UserStageCategory userStageCategory = category.gameObject.Clone().GetComponent<UserStageCategory>();
      userStageCategory.CategoryData = categoryDataList[i];
      userStageCategory.gameObject.name += " " + i;
      // Panels sit one width apart: with Size.x 640 they land at x 0, 640, 1280.
      userStageCategory.transform.SetLocalPositionX(userStageCategory.Size.x * placedCount);
      // Appended after any entries the list already held.
      categoryList.Add(userStageCategory);
      placedCount ++;
    }
    category.gameObject.SetActive(false);

    if (categoryList == null || categoryList.Count <= 0) return;
    // The loader reads the filter values each time it is called, so the current filter applies to
    // every page request; this plays the entry at the current index before Near below picks again.
    CurrentCategory.Play(
      (int start, int count, Receiver.UserStageCategory.Data data, System.Action<JsonOperation> service) =>
      {
        if (category == null) return;
        Service.LoadStageList(
          data.id,
          start,
          count,
          searchFilter.Width,
          searchFilter.Height,
          searchFilter.Try,
          searchFilter.Clear,
          searchFilter.Icon,
          service);
      });

    header.Set(OnClickHeaderItem, categoryDataList);

    // Makes the panel nearest the pivot current and the scroll target, then shows only that panel.
    near = Near;
    int current = CurrentIndex;
    for (int i = 0, max = categoryList.Count ; i < max ; i ++)
    {
      if (categoryList[i] == null) continue;
      if (current == i)
      {
        if (!categoryList[i].gameObject.activeSelf) categoryList[i].gameObject.SetActive(true);
      }
      else
      {
        if (categoryList[i].gameObject.activeSelf) categoryList[i].gameObject.SetActive(false);
      }
    }

    Loading.Off();
  }

  void AutoHorizontal()
  {
    if (horizontal == null || pivot == null || categorySpeed == null || categoryList == null || categoryList.Count <= 0 || pivot == null || near == null)
    {
      return;
    }

    // Signed offset still to cover; positive when the target lies left of the pivot.
    float len = pivot.transform.position.x - near.transform.position.x;

    float speed = categorySpeed.Speed(len);

    horizontal.transform.AddPositionX(speed);

    if (-adjustRange <= len && len <= adjustRange)
    {
      // Leaving the mode first stops both this method and header.Move from the next frame on. The
      // rest of the offset measured before this frame's step is then added as well.
      ChangeMode(Mode.None);
      // With len 3 and a step of 1, the extra 2 makes this frame's total movement equal len.
      horizontal.transform.AddPositionX(len - speed);
      // Re-reads the nearest panel after the snap and makes it current before playing it.
      CurrentCategory = Near;
      CurrentCategory.Play(
      (int start, int count, Receiver.UserStageCategory.Data data, System.Action<JsonOperation> service) =>
      {
        if (category == null) return;
        Service.LoadStageList(
          data.id,
          start,
          count,
          searchFilter.Width,
          searchFilter.Height,
          searchFilter.Try,
          searchFilter.Clear,
          searchFilter.Icon,
          service);
      });

      int current = CurrentIndex;
      for (int i = 0, max = categoryList.Count ; i < max ; i ++)
      {
        if (categoryList[i] == null) continue;
        if (current == i)
        {
          if (!categoryList[i].gameObject.activeSelf) categoryList[i].gameObject.SetActive(true);
        }
        else
        {
          if (categoryList[i].gameObject.activeSelf) categoryList[i].gameObject.SetActive(false);
        }
      }
    }
  }

  void OnClickHeaderItem(Receiver.UserStageCategory.Data item)
  {
    if (categoryList == null || categoryList.Count <= 0)
    {
      return;
    }
    for (int i = 0, max = categoryList.Count ; i < max ; i ++)
    {
      // Only the first panel whose data matches is taken; with no match the mode stays as it was.
      if (categoryList[i] == null || !categoryList[i].CompareCategoryData(item))
      {
        continue;
      }
      // Activated first so the target is visible while the strip scrolls toward it.
      if (!categoryList[i].gameObject.activeSelf) categoryList[i].gameObject.SetActive(true);
      CurrentCategory = categoryList[i];
      near = this.CurrentCategory;
      ChangeMode(Mode.AutoHorizontal);
      break;
    }
  }

  void ChangeMode(Mode mode)
  {
    switch (mode)
    {
    case Mode.None:
      update = null;
      break;
    case Mode.AutoHorizontal:
      update = AutoHorizontal;
      break;
    }
  }

  /// <summary>
  /// Run when the search filter settles: each panel is replaced by a fresh clone in the same slot
  /// and position, so the current one loads its stage list again with the new filter.
  /// </summary>
  public void ResetCategoryAll()
  {
    if (categoryList != null && 0 < categoryList.Count)
    {
      UserStageCategory targetCategory = null;
      for (int i = 0, max = categoryList.Count ; i < max ; i ++)
      {
        if (categoryList[i] == null) continue;

        UserStageCategory userStageCategory = category.gameObject.Clone().GetComponent<UserStageCategory>();
        userStageCategory.CategoryData = categoryList[i].CategoryData;
        userStageCategory.gameObject.name += " " + i;
        userStageCategory.transform.localPosition = categoryList[i].transform.localPosition;
        // Compared before the old panel is destroyed, so the current slot carries over to its
        // clone.
        if (CurrentCategory == categoryList[i])
        {
          targetCategory = userStageCategory;
        }
        categoryList[i].gameObject.Destroy();
        categoryList[i] = userStageCategory;
      }
      // Null when no panel matched as current; the setter then ignores it and nothing plays.
      CurrentCategory = targetCategory;
      if (targetCategory != null)
      {
        // The clones come from the hidden template, so the current one is shown as after the first
        // load.
        if (!targetCategory.gameObject.activeSelf) targetCategory.gameObject.SetActive(true);
        targetCategory.Play(
        (int start, int count, Receiver.UserStageCategory.Data data, System.Action<JsonOperation> service) =>
        {
          if (category == null) return;
          Service.LoadStageList(
            data.id,
            start,
            count,
            searchFilter.Width,
            searchFilter.Height,
            searchFilter.Try,
            searchFilter.Clear,
            searchFilter.Icon,
            service);
        });
      }
    }
  }
  #endregion
}
