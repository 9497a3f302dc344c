/*
 * Lays out and fills a grid of default stage buttons. Update also runs in edit mode and acts on
 * two inspector flags. repositionStageButton rebuilds the button list as col × row clones of a
 * template spread over the area. resetDragObject collects every UIDragObject under this object. At
 * runtime, Set gives the buttons a consecutive range of stage numbers and ActiveDragObject
 * switches the collected drag handlers together.
 */
using System.Collections.Generic;

using UnityEngine;

using Cross;

[ExecuteInEditMode]
public class DefaultStageGroup : MonoBehaviour
{
  [SerializeField]
  private List<DefaultStageButton> buttonList;
  [SerializeField]
  private List<UIDragObject> dragObjectList;
  /// <summary>
  /// Template cloned for each grid cell, then hidden after a rebuild.
  /// </summary>
  [SerializeField]
  private DefaultStageButton @base;
  /// <summary>
  /// Its localPosition is the grid centre and its localScale is the grid's width and height, not a
  /// scale factor.
  /// </summary>
  [SerializeField]
  private Transform area;
  [SerializeField]
  private int col = 4;
  [SerializeField]
  private int row = 5;
  /// <summary>
  /// Each of these flags is cleared by the first Update that acts on it.
  /// </summary>
  [SerializeField]
  private bool resetDragObject;
  [SerializeField]
  private bool repositionStageButton;

  public int Count
  {
    get
    {
      if (buttonList == null)
      {
        return 0;
      }
      return buttonList.Count;
    }
  }

  public void Set(int start, int end)
  {
    if (buttonList == null || buttonList.Count <= 0 || start < 1 || start > end)
    {
      return;
    }
    // max is the last list index that gets a stage: Set(5, 8) gives max 3, so buttons 0 to 3 show
    // 5 to 8 and the rest are hidden. Stages beyond the list's length are dropped.
    int max = end - start;
    int stage = start;
    for (int i = 0, count = buttonList.Count; i < count; i++)
    {
      if (buttonList[i] == null)
      {
        continue;
      }
      // A null entry still uses up a slot without taking a stage number, so fewer stages appear.
      if (i <= max)
      {
        // Shown before Set, so a button without a label can hide itself.
        if (!buttonList[i].gameObject.activeSelf)
        {
          buttonList[i].gameObject.SetActive(true);
        }
        buttonList[i].Set(stage);
        stage++;
      }
      else
      {
        if (buttonList[i].gameObject.activeSelf)
        {
          buttonList[i].gameObject.SetActive(false);
        }
      }
    }
  }

  /// <summary>
  /// Works on the list last collected by ResetDragObject or assigned in the inspector.
  /// </summary>
  public void ActiveDragObject(bool active)
  {
    if (dragObjectList == null || dragObjectList.Count <= 0)
    {
      return;
    }
    for (int i = 0, count = dragObjectList.Count; i < count; i++)
    {
      if (dragObjectList[i] == null)
      {
        continue;
      }
      if (dragObjectList[i].enabled != active)
      {
        dragObjectList[i].enabled = active;
      }
    }
  }

  /// <summary>
  /// Zero vector when no area is set.
  /// </summary>
  public Vector3 Area
  {
    get
    {
      if (area == null)
      {
        return new Vector3();
      }
      return area.transform.localScale;
    }
  }

  /// <summary>
  /// Reset runs before reposition, and each does work only when its flag is set.
  /// </summary>
  void Update()
  {
    ResetDragObject();
    RepositionStageButton();
  }

  private void RepositionStageButton()
  {
    if (!repositionStageButton)
    {
      return;
    }
    // The flag is cleared before validation, so a missing template or a bad col or row drops the
    // request instead of retrying every frame.
    repositionStageButton = false;
    if (@base == null || area == null || col <= 0 || row <= 0)
    {
      return;
    }
    if (buttonList != null && buttonList.Count > 0)
    {
      for (int i = 0, count = buttonList.Count; i < count; i++)
      {
        if (buttonList[i] == null)
        {
          continue;
        }
        GameObjectCustom.Destroy(buttonList[i].gameObject);
      }
    }
    buttonList = new List<DefaultStageButton>();
    // Top-left corner: centre x minus half the width, centre y plus half the height.
    Vector3 base_position = new Vector3(area.localPosition.x + area.localScale.x * -0.5f, area.localPosition.y + area.localScale.y * 0.5f, area.localPosition.z);
    // Columns span the full width: width 300 with col 4 gives steps of 100 (offsets 0, 100, 200,
    // 300), and a single column gives 0. Rows step downward the same way.
    float margin_x = col <= 1 ? 0 : area.localScale.x / (col - 1);
    float margin_y = row <= 1 ? 0 : -area.localScale.y / (row - 1);
    int index = 0;
    for (int y = 0; y < row; y++)
    {
      for (int x = 0; x < col; x++)
      {
        DefaultStageButton stageButton = GameObjectCustom.Clone(@base.gameObject).GetComponent<DefaultStageButton>();
        // Clones are numbered in row-major order, from 0 to col*row-1.
        stageButton.transform.name += " " + index;
        index++;
        TransformCustom.SetLocalPositionX(stageButton.transform, base_position.x + margin_x * x);
        TransformCustom.SetLocalPositionY(stageButton.transform, base_position.y + margin_y * y);
        if (!stageButton.gameObject.activeSelf)
        {
          stageButton.gameObject.SetActive(true);
        }
        buttonList.Add(stageButton);
      }
    }
    if (@base.gameObject.activeSelf)
    {
      @base.gameObject.SetActive(false);
    }
  }

  private void ResetDragObject()
  {
    if (!resetDragObject)
    {
      return;
    }
    resetDragObject = false;
    // A fresh list means handlers no longer in the hierarchy drop out.
    dragObjectList = new List<UIDragObject>();
    ResetDragObjectRecursion(transform);
  }

  /// <summary>
  /// Children are visited before the node, and every handler found is appended to dragObjectList,
  /// which ResetDragObject empties first.
  /// </summary>
  private void ResetDragObjectRecursion(Transform t)
  {
    if (t == null)
    {
      return;
    }
    if (t.childCount > 0)
    {
      for (int i = 0, count = t.childCount; i < count; i++)
      {
        ResetDragObjectRecursion(t.GetChild(i));
      }
    }
    UIDragObject[] drag_object_list = t.GetComponents<UIDragObject>();
    if (drag_object_list == null || drag_object_list.Length <= 0)
    {
      return;
    }
    for (int i = 0, count = drag_object_list.Length; i < count; i++)
    {
      if (drag_object_list[i] == null)
      {
        continue;
      }
      dragObjectList.Add(drag_object_list[i]);
    }
  }
}
