/*
 * Base for scenes in which the player traces a path across a grid of stage points. A Set overload
 * loads the point map by size, by stage id or from a Stage, and registers the touch callback and
 * the theme hook. Touches then feed CreateMap, which extends the path through every point a
 * straight stroke crosses and clones one LineObject per segment. stagePointList holds the visited
 * points in order and lineObjectList the finished segments; each point after the first adds one
 * segment. currentLine is the segment that still follows the finger. Undo pops the last segment,
 * Reset clears the path, and subclasses supply the win test and vertex hooks.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public abstract class StageBace : SceneBase
{
    /// <summary>
    /// View ignores touches. Create accepts any segment and clears the map's lines after loading.
    /// Play accepts only segments that the map contains and checks for a win after each one.
    /// </summary>
    public enum Mode
    {
        Create,
        Play,
        View,
    }

    #region Serializeフィールド

    [SerializeField()]
    private StagePointMap stagePointMap;
    [SerializeField()]
    private LineObject lineObject;
    [SerializeField()]
    private UISprite currentPoint;
    [SerializeField()]
    private UISprite startPoint;

    #endregion

    #region フィールド

    /// <summary>
    /// Completed segments in drawing order; the list is null until the first segment is added.
    /// </summary>
    private List<LineObject> lineObjectList;
    /// <summary>
    /// Visited points in order: the first is the start point, and the last is where the next
    /// segment begins.
    /// </summary>
    private List<StagePoint> stagePointList;
    
    /// <summary>
    /// The segment from the last point toward the finger; it joins lineObjectList when it reaches a
    /// new point, and a fresh clone takes its place.
    /// </summary>
    private LineObject currentLine;
    
    /// <summary>
    /// A clone of currentPoint that marks the head of the path; it is created lazily when the first
    /// segment is added.
    /// </summary>
    private UISprite currentPoint_inScene;
    
    private Mode mode;
    
    /// <summary>
    /// プレイフラグ.
    /// </summary>
    private bool play_ = false;

    #endregion

    #region プロパティ

    private UISprite CurrentPoint_inScene
    {
        set{ currentPoint_inScene = value; }
        get{ return currentPoint_inScene; }
    }

    /// <summary>
    /// Becomes true once the player touches a point; only TouchEvent sets it, and nothing here
    /// resets it.
    /// </summary>
    public bool IsPlay
    {
        private set{ play_ = value; }
        get{ return play_; }
    }

    /// <summary>
    /// The number of completed segments, 0 before any exist or after a reset.
    /// </summary>
    public int CreateLineCount{
        get{ return lineObjectList == null ? 0 : lineObjectList.Count; }
    }

    #endregion

    #region MonoBehaviour継承メソッド

    /// <summary>
    /// The serialized lineObject and currentPoint act as templates for clones, so the originals are
    /// hidden.
    /// </summary>
    private void OnEnable()
    {
        if(lineObject != null && lineObject.gameObject.activeSelf)
        {
            lineObject.gameObject.SetActive(false);
        }
        if(currentPoint != null && currentPoint.gameObject.activeSelf)
        {
            currentPoint.gameObject.SetActive(false);
        }
    }

    #endregion

    #region メソッド

    public bool Set(Mode mode, int index, int x, int y)
    {
        // A zero dimension is rejected before the map is touched.
        if(x == 0 || y == 0)
        {
            return false;
        }

        if(stagePointMap == null)
        {
            return false;
        }

        this.mode = mode;
        
        // TouchEvent is handed to the map as the per-point touch callback that drives all path
        // building.
        var l_result = stagePointMap.Set(index, x, y, TouchEvent);

        if(mode == Mode.Create)
        {
            stagePointMap.RemoveAllLine();
        }

        Global.RegisterTheme(ChangeTheme);
        Global.UpdateTheme();

        return l_result;
    }

    public bool Set(Mode mode, int stageId)
    {
        // Ids of 0 or below are rejected.
        if(stageId <= 0){
            return false;
        }
        
        if(stagePointMap == null)
        {
            return false;
        }

        this.mode = mode;
        
        var l_result = stagePointMap.Set(stageId, TouchEvent);

        if(mode == Mode.Create)
        {
            stagePointMap.RemoveAllLine();
        }

        Global.RegisterTheme(ChangeTheme);
        Global.UpdateTheme();

        return l_result;
    }

    public bool Set(Mode mode, Stage stage){
        if(stage == null){
            return false;
        }
        
        if(stagePointMap == null)
        {
            return false;
        }

        this.mode = mode;
        
        var l_result = stagePointMap.Set(stage, TouchEvent);

        if(mode == Mode.Create)
        {
            stagePointMap.RemoveAllLine();
        }

        Global.RegisterTheme(ChangeTheme);
        Global.UpdateTheme();

        return l_result;
    }

    /// <summary>
    /// タッチイベント.
    /// </summary>
    /// <param name="stagePoint">Stage point.</param>
    /// <param name="touchPhase">Touch phase.</param>
    /// <param name="raycastHit">Raycast hit.</param>
    private void TouchEvent(StagePoint stagePoint, TouchPhase touchPhase, RaycastHit raycastHit)
    {
        // View mode ignores every touch.
        if(mode == Mode.View)
        {
            return;
        }

        switch(touchPhase)
        {
        case TouchPhase.Began:
        case TouchPhase.Moved:
            // プレイフラグがfalseの時はプレイフラグをtrueに変更
            if(!IsPlay && stagePoint != null)
            {
                IsPlay = true;
            }

            // Moved touches also pass through CreateMap, so dragging across points extends the
            // path; a null point, meaning the finger is off every point, is ignored there.
            CreateMap(stagePoint);
            break;
        case TouchPhase.Ended:
        case TouchPhase.Canceled:
        case TouchPhase.Stationary:
            break;
        }

        
        // Drops entries whose points have been destroyed (Unity treats a destroyed object as equal
        // to null) before the last entry is read.
        if(stagePointList != null && stagePointList.Count > 0)
        {
            for(int i = stagePointList.Count - 1; i >= 0 ; i--)
            {
                if(stagePointList[i] == null)
                {
                    stagePointList.RemoveAt(i);
                }
            }
        }
        if(stagePointList != null && stagePointList.Count > 0 && currentLine != null)
        {
            var l_point = stagePointList[stagePointList.Count - 1];
            // The hit point is converted into the line's parent space, so the pending segment
            // stretches from the head to the finger.
            var l_touchPoint = currentLine.transform.parent.InverseTransformPoint(raycastHit.point);
            
            currentLine.Set(l_point.transform.localPosition.x, l_point.transform.localPosition.y, l_touchPoint.x, l_touchPoint.y);
        }
    }

    public void CreateMap(int x, int y)
    {
        if(stagePointMap == null)
        {
            return;
        }

        CreateMap(stagePointMap.StagePoint(x, y));
    }

    private void CreateMap(StagePoint stagePoint)
    {
        if(stagePoint == null)
        {
            return;
        }

        // The first point starts a new path: it places the start marker and clones the first
        // pending segment from the hidden template.
        if(stagePointList == null || stagePointList.Count <= 0)
        {
            stagePointList = new List<StagePoint>();
            stagePointList.Add(stagePoint);

            // The hooks receive 1-based coordinates, so point (0,2) is reported as (1,3).
            AddVertex(stagePoint.Point.x + 1, stagePoint.Point.y + 1);
            
            currentLine = Cross.GameObjectCustom.Clone(lineObject.gameObject).GetComponent<LineObject>();

            if(startPoint != null)
            {
                if(!startPoint.gameObject.activeSelf)
                {
                    startPoint.gameObject.SetActive(true);
                }
                
                startPoint.transform.localPosition = stagePoint.transform.localPosition;
            }

            if(!currentLine.gameObject.activeSelf)
            {
                currentLine.gameObject.SetActive(true);
            }
        }

        // Touching the current head again does nothing; only a different point can close a
        // segment.
        if(stagePointList[stagePointList.Count - 1] != stagePoint)
        {
            if(lineObjectList == null)
            {
                lineObjectList = new List<LineObject>();
            }

            if(currentLine != null)
            {
                var l_start_point = stagePointList[stagePointList.Count - 1];
                var l_end_point = stagePoint;

                if(l_start_point != null && l_end_point != null)
                {
                    // Gives the pending segment its grid endpoints so that its Line can be checked
                    // against the map below.
                    currentLine.Set(
                        l_start_point.Point.x, l_start_point.Point.y,
                        l_end_point.Point.x, l_end_point.Point.y,
                        l_start_point.transform.localPosition.x, l_start_point.transform.localPosition.y,
                        l_end_point.transform.localPosition.x, l_end_point.transform.localPosition.y);
                }
                else
                {
                    // A null endpoint aborts the touch.
                    return;
                }
            }

            if(currentLine != null)
            {
                // In Play mode the stroke must match a line of the map; in Create mode any stroke
                // is accepted.
                if(mode == Mode.Create || (mode == Mode.Play && stagePointMap.ContainsLine(currentLine.Line)))
                {
                    // Moving back onto the previous point is ignored, so a segment cannot be
                    // retraced in place; Undo is the way back.
                    if(stagePointList != null && stagePointList.Count > 1 && stagePointList[stagePointList.Count - 2] == stagePoint)
                    {
                        return;
                    }

                    StagePoint l_oldPoint = null;
                    if(stagePointList != null && stagePointList.Count > 0)
                    {
                        l_oldPoint = stagePointList[stagePointList.Count - 1];
                    }

                    if(l_oldPoint != null)
                    {
                        var l_start_position = l_oldPoint.transform.position;
                        var l_end_position = stagePoint.transform.position;
                        // Casts from the head toward the touched point to collect every collider
                        // crossed, so a long stroke across the grid also adds the points in
                        // between.
                        var l_rayCastAll = Physics.RaycastAll(l_start_position, (l_end_position - l_start_position) , Vector3.Distance(l_start_position, l_end_position));
                        // Bubble-sorts the hits by distance from the head, nearest first, because
                        // RaycastAll returns hits in no guaranteed order.
                        for(int i = 0, max = l_rayCastAll.Length - 1; i < max; i++)
                        {
                            for(int k = 0, _max = l_rayCastAll.Length - 1; k < _max; k++)
                            {
                                if(Vector3.Distance(l_start_position, l_rayCastAll[k].collider.gameObject.transform.position) > Vector3.Distance(l_start_position, l_rayCastAll[k + 1].collider.gameObject.transform.position))
                                {
                                    var temp = l_rayCastAll[k];
                                    l_rayCastAll[k] = l_rayCastAll[k + 1];
                                    l_rayCastAll[k + 1] = temp;
                                }
                            }
                        }

                        StagePoint l_currentPoint = null;

                        var l_size = stagePointMap.Size;
                        var l_nextPointList = new List<StagePoint>();
                        // Each hit is matched to its StagePoint by scanning the whole 1-based grid
                        // of Size.x by Size.y; hits on other colliders match nothing.
                        for(int i = 0, max = l_rayCastAll.Length; i < max; i++)
                        {
                            for(int k = 1, _max = l_size.y; k <= _max; k++)
                            {
                                for(int j = 1, next_max = l_size.x; j <= next_max; j++)
                                {
                                    l_currentPoint = stagePointMap.StagePoint(j, k);
                                    if(l_currentPoint != null && l_currentPoint.Collider == l_rayCastAll[i].collider)
                                    {
                                        l_nextPointList.Add(l_currentPoint);
                                    }
                                }
                            }
                        }

                        l_currentPoint = null;
                        var l_start = l_oldPoint;

                        for(int i = 0, max = l_nextPointList.Count; i < max; i++)
                        {
                            l_currentPoint = l_nextPointList[i];

                            var l_containsLine = false;
                            // A segment already drawn, in either direction, stops the whole stroke
                            // at that point; any points added before it stay on the path.
                            if(stagePointList != null && stagePointList.Count > 0 && lineObjectList != null && lineObjectList.Count > 0)
                            {
                                for(int j = 0, max_ = lineObjectList.Count; j < max_; j++)
                                {
                                    if(lineObjectList[j] == null)
                                    {
                                        continue;
                                    }

                                    if(lineObjectList[j].Line.Equal(l_start.Point, l_currentPoint.Point))
                                    {
                                        l_containsLine = true;
                                        break;
                                    }
                                }
                            }
                            l_start = l_currentPoint;
                            if(l_containsLine)
                            {
                                return;
                            }

                            // Each crossed point becomes the new head and closes the pending
                            // segment from the previous head.
                            stagePointList.Add(l_currentPoint);
                            
                            AddVertex(l_currentPoint.Point.x + 1, l_currentPoint.Point.y + 1);

                            // The two newest points supply the segment's grid endpoints and local
                            // positions.
                            var l_stopPoint = stagePointList[stagePointList.Count - 2];
                            var l_nextPoint = stagePointList[stagePointList.Count - 1];

                            currentLine.Set(l_stopPoint.Point.x, l_stopPoint.Point.y, l_nextPoint.Point.x, l_nextPoint.Point.y, l_stopPoint.transform.localPosition.x, l_stopPoint.transform.localPosition.y, l_nextPoint.transform.localPosition.x, l_nextPoint.transform.localPosition.y);
                            
                            if(CurrentPoint_inScene == null && currentPoint != null)
                            {
                                CurrentPoint_inScene = Cross.GameObjectCustom.Clone(currentPoint.gameObject).GetComponent<UISprite>();
                                
                                if(!CurrentPoint_inScene.gameObject.activeSelf)
                                {
                                    CurrentPoint_inScene.gameObject.SetActive(true);
                                }
                            }
                            CurrentPoint_inScene.transform.localPosition = l_nextPoint.transform.localPosition;

                            // The closed segment becomes part of the path and is counted by
                            // CreateLineCount.
                            lineObjectList.Add(currentLine);

                            // Play mode checks for a win after every segment, and Finish lets a
                            // subclass accept it.
                            if(mode == Mode.Play && stagePointMap.JudgeAllLineClear(lineObjectList))
                            {
                                if(Finish())
                                {
                                    currentLine = null;
                                    // After a finish, touches are detached from the map and the
                                    // path state is dropped, while the drawn segments stay in the
                                    // scene.
                                    stagePointMap.RemoveAllTouchEvent();

                                    currentLine = null;
                                    stagePointList = null;
                                    lineObjectList = null;
                                    
                                    RemoveAllVertex();
                                    
                                    return;
                                }
                            }

                            // A new pending segment is cloned to continue from the new head.
                            currentLine = Cross.GameObjectCustom.Clone(lineObject.gameObject).GetComponent<LineObject>();
                            
                            if(!currentLine.gameObject.activeSelf)
                            {
                                currentLine.gameObject.SetActive(true);
                            }
                            // It starts with zero length until the next touch update in TouchEvent
                            // stretches it toward the finger.
                            currentLine.Set(Vector3.zero, Vector3.zero);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 前に戻る.
    /// 一つ戻る.
    /// スタック処理.
    /// </summary>
    public virtual void Undo()
    {
        // With no completed segment, the only thing left to undo is a lone start point: its
        // pending segment is destroyed, the vertex hooks run, and the start and head markers are
        // removed.
        if(stagePointList == null || stagePointList.Count <= 0 || lineObjectList == null || lineObjectList.Count <= 0)
        {
            // goalから最初に戻る時の処理.
            if(currentLine != null && stagePointList != null && stagePointList.Count == 1)
            {
                Cross.GameObjectCustom.Destroy(currentLine.gameObject);
                currentLine = null;
                RemoveLastVertex();
                if(stagePointList.Count == 1)
                {
                    stagePointList.RemoveAt(stagePointList.Count - 1);
                    stagePointList = null;
                    RemoveAllVertex();
                    
                    if(CurrentPoint_inScene != null)
                    {
                        Cross.GameObjectCustom.Destroy(CurrentPoint_inScene.gameObject);
                    }

                    if(startPoint != null && startPoint.gameObject.activeSelf)
                    {
                        startPoint.gameObject.SetActive(false);
                    }
                }
            }
            return;
        }

        if(currentLine != null)
        {
            Cross.GameObjectCustom.Destroy(currentLine.gameObject);
        }
        // Removes the newest segment and its end point, so both lists shrink by one together.
        Cross.GameObjectCustom.Destroy(lineObjectList[lineObjectList.Count - 1].gameObject);

        lineObjectList.RemoveAt(lineObjectList.Count - 1);
        stagePointList.RemoveAt(stagePointList.Count - 1);
        RemoveLastVertex();

        // When only the start point remains, the path is cleared completely, just as when undoing
        // the start alone.
        if(stagePointList.Count == 1)
        {
            stagePointList.RemoveAt(stagePointList.Count - 1);
            stagePointList = null;
            RemoveAllVertex();
            
            if(CurrentPoint_inScene != null)
            {
                Cross.GameObjectCustom.Destroy(CurrentPoint_inScene.gameObject);
            }

            if(startPoint != null && startPoint.gameObject.activeSelf)
            {
                startPoint.gameObject.SetActive(false);
            }
        }
        else
        {
            currentLine = Cross.GameObjectCustom.Clone(lineObject.gameObject).GetComponent<LineObject>();
            if(!currentLine.gameObject.activeSelf)
            {
                currentLine.gameObject.SetActive(true);
            }

            var l_stop = stagePointList[stagePointList.Count - 1];
            // The replacement pending segment is drawn with zero length at the new head, and the
            // head marker moves there.
            currentLine.Set(l_stop.transform.localPosition.x, l_stop.transform.localPosition.y, l_stop.transform.localPosition.x, l_stop.transform.localPosition.y);
            if(CurrentPoint_inScene != null)
            {
                CurrentPoint_inScene.transform.localPosition = l_stop.transform.localPosition;
            }
        }
    }

    /// <summary>
    /// リセット.
    /// 盤面を最初に戻す.
    /// </summary>
    public virtual void Reset()
    {
        // Destroys the pending segment, the completed segments and the head marker, and hides the
        // start marker; the StagePoint objects come from stagePointMap, so only the list of them
        // is dropped.
        if(currentLine != null)
        {
            Cross.GameObjectCustom.Destroy(currentLine.gameObject);
            currentLine = null;
        }

        if(stagePointList != null)
        {
            stagePointList = null;

            RemoveAllVertex();
        }

        if(lineObjectList != null && lineObjectList.Count > 0)
        {
            for(int i = 0, max = lineObjectList.Count; i < max; i++)
            {
                if(lineObjectList[i] == null)
                {
                    continue;
                }

                Cross.GameObjectCustom.Destroy(lineObjectList[i].gameObject);
            }

            lineObjectList = null;
        }

        if(CurrentPoint_inScene != null)
        {
            Cross.GameObjectCustom.Destroy(CurrentPoint_inScene.gameObject);
        }

        if(startPoint != null && startPoint.gameObject.activeSelf)
        {
            startPoint.gameObject.SetActive(false);
        }
    }

    public virtual void Pause()
    {
    }

    /// <summary>
    /// 脱出条件を満たしているかどうか.
    /// </summary>
    protected virtual bool Finish()
    {
        // Subclasses return true to end play; the base implementation never finishes.
        return false;
    }
    
    /// <summary>
    /// タッチイベントが呼び出された時の処理.
    /// </summary>
    protected virtual void AddVertex(int x, int y)
    {
        // Called with 1-based coordinates for each point added to the path; the base only plays
        // the hit sound, so an override that skips base loses it.
        SoundManager.Play(Sound.hit, SoundType.SE);
    }
    
    /// <summary>
    /// 前に戻る処理の時に呼び出される処理
    /// </summary>
    protected virtual void RemoveLastVertex()
    {
    }

    /// <summary>
    /// Called whenever the whole path is cleared: by Undo of the start point, by Reset and after a
    /// finish.
    /// </summary>
    protected virtual void RemoveAllVertex()
    {
    }

    #endregion

    #region メソッド

    #region スタートポイントとカレントポイントの色を変える

    /// <summary>
    /// Changes the theme.
    /// </summary>
    /// <param name="theme">Theme.</param>
    private void ChangeTheme(Theme theme)
    {
        // Theme values map to 1-based sprite suffixes, so theme value 0 selects g_point_start_1.
        var l_themeNumber = (int)theme + 1;
        if(startPoint != null)
        {
            startPoint.spriteName = "g_point_start_" + l_themeNumber;
        }

        if(currentPoint != null)
        {
            currentPoint.spriteName = "g_point_now_" + l_themeNumber;
        }

        if(CurrentPoint_inScene != null)
        {
            CurrentPoint_inScene.spriteName = "g_point_now_" + l_themeNumber;
        }

        // Only points already on the path are re-skinned here.
        var l_pointSpriteName = "g_point_" + l_themeNumber;
        if(stagePointList != null && stagePointList.Count > 0)
        {
            for(int i = 0, max = stagePointList.Count; i < max; i++)
            {
                if(stagePointList[i] == null)
                {
                    continue;
                }
                
                stagePointList[i].ChangeSprite(l_pointSpriteName);
            }
        }

        // The template is re-skinned too, so segments cloned later already carry the current
        // theme.
        var l_lineSpriteName = "g_line_" + l_themeNumber + "_2";
        if(this.lineObject != null)
        {
            this.lineObject.ChangeSprite(l_lineSpriteName);
        }

        if(this.currentLine != null)
        {
            this.currentLine.ChangeSprite(l_lineSpriteName);
        }

        if(lineObjectList != null && lineObjectList.Count > 0)
        {
            for(int i = 0, max = lineObjectList.Count; i < max; i++)
            {
                if(lineObjectList[i] == null)
                {
                    continue;
                }

                lineObjectList[i].ChangeSprite(l_lineSpriteName);
            }
        }   
    }

    #endregion

    #endregion
}
