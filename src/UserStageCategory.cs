/*
 * Shows one category of user stages as a scrolling list that reuses a fixed pool of row objects.
 * Play stores a paging service callback and, on its first call only, asks for the first StageLimit
 * entries. LoadStageListSuccess keeps the first page and fills the rows from it, and adds later
 * pages to the end of the same array. Each Update, Switch watches the panel's movement, moves a
 * row that has passed a limit marker to the other end, shifts topIndex and binds the rows from
 * topIndex in screen order, and asks for the next page near the end. In the editor, ticking reset
 * rebuilds the pool by cloning the template row.
 */
using System.Collections.Generic;
using System.Linq;
using Cross;
using UnityEngine;

[ExecuteInEditMode]
public class UserStageCategory : MonoBehaviour
{
    const int StageLimit = 20;
    
    [SerializeField]
    UserStageIndex stage;
    
    [SerializeField]
    UIPanel panel;
    [SerializeField]
    UIScrollView scrollView;
    
    [SerializeField]
    GameObject limitTop;
    [SerializeField]
    GameObject limitBottom;
    
    [SerializeField]
    GameObject vertical;
    [SerializeField]
    GameObject loading;
    [SerializeField]
    GameObject filter;
    
    [SerializeField]
    UILabel indexEmpty;
    
    [SerializeField]
    List<UserStageIndex> stageList;
    
    public Receiver.UserStageCategory.Data CategoryData { get; set; }
    Receiver.UserStageList userStage;
    /// <summary>
    /// Index into userStage.stageList of the entry bound to the highest row on screen.
    /// </summary>
    int topIndex;
    
    public bool IsLoaded { get { return userStage != null && userStage.stageList.Length > 0; } }
        
    [SerializeField]
    bool reset;
    
    [SerializeField]
    Vector2 offset = new Vector2(0, -10);
    Vector3 oldPanelPosition = new Vector3();
    
    /// <summary>
    /// Lets Play send a request only once; later calls only replace the stored service.
    /// </summary>
    bool init = true;
    
    Vector2 movement = new Vector2(0, 1);
    
    System.Action<int, int, Receiver.UserStageCategory.Data, System.Action<JsonOperation>> service;
    
    [SerializeField]
    int limit = StageLimit;
    
    /// <summary>
    /// True while a request is outstanding, which blocks overlapping requests. It also stays true
    /// after an empty page, so no further pages are requested.
    /// </summary>
    bool connect;
    
    void Update()
    {
        Switch();
        
        EditorReset();
    }
    
    public void Play(System.Action<int, int, Receiver.UserStageCategory.Data, System.Action<JsonOperation>> service)
    {
        if (service == null) return;
        
        this.service = service;
        
        if (!init) return;
        init = false;
        
        userStage = null;
        
        if (loading != null && !loading.gameObject.activeSelf) loading.gameObject.SetActive(true);
        Lock();
        if (vertical != null && vertical.gameObject.activeSelf) vertical.gameObject.SetActive(false);
        
        connect = true;
        
        // The first request always asks for StageLimit entries (20), not for the serialized limit.
        service(0, StageLimit, CategoryData, LoadStageListSuccess);
    }
    
    void LoadStageList(int start, int count)
    {
        if (service == null) return;
        
        if (connect) return;
        
        connect = true;
        
        service(start, count, CategoryData, LoadStageListSuccess);
    }
    
    public void LoadStageListSuccess(JsonOperation jo)
    {
        connect = false;
        
        if (vertical == null || jo == null) return;
        
        var result = jo.GetJson<Receiver.UserStageList>();
        
        if (result == null || result.stageList == null || result.stageList.Length <= 0)
        {
            // An empty page marks the end of the list; connect stays true so LoadStageList never
            // sends again.
            connect = true;
            
            if (loading != null && loading.gameObject.activeSelf) loading.gameObject.SetActive(false);
            
            // The empty label is shown only when nothing was loaded before.
            if (indexEmpty != null && !indexEmpty.gameObject.activeSelf) indexEmpty.gameObject.SetActive(userStage == null || userStage.stageList == null || !(userStage.stageList.Length > 0));
            
            return;
        }
        
        if (userStage == null || userStage.stageList == null)
        {
            userStage = result;
        }
        else
        {
            // Later pages are only appended, with no binding here; Switch binds them as rows come
            // into view.
            userStage.stageList = userStage.stageList.Concat(result.stageList).ToArray();
            
            return;
        }
        
        if (userStage == null || userStage.stageList == null || userStage.stageList.Length <= 0) return;
        
        if (indexEmpty != null && indexEmpty.gameObject.activeSelf) indexEmpty.gameObject.SetActive(false);
        
        if (userStage == null || userStage.stageList == null) return;
        var count = userStage.stageList.Length;
        
        // Rows whose index is below the entry count are shown and bound with rank j + 1. Example:
        // 12 entries and 20 rows show rows 0 to 11 and hide rows 12 to 19.
        for (int j = 0, m = stageList.Count; j < m; j++)
        {
            if (stageList[j] == null) continue;
            
            stageList[j].gameObject.SetActive(count > j);
            
            if (!stageList[j].gameObject.activeSelf || userStage.stageList[j] == null) continue;
            
            stageList[j].Set(j + 1, userStage.stageList[j].stageId, userStage.stageList[j].userName, userStage.stageList[j].difficulty, userStage.stageList[j].evaluation, userStage.stageList[j].playCount, userStage.stageList[j].iconId, userStage.stageList[j].countryCode, userStage.stageList[j].favoriteFlg == 1, userStage.stageList[j].clearFlg == 1, userStage.stageList[j].isEntryUser == 0, CategoryData == null ? string.Empty : string.IsNullOrEmpty(CategoryData.name) ? string.Empty : CategoryData.name);
        }
        
        if (loading != null && loading.gameObject.activeSelf) loading.gameObject.SetActive(false);
        if (vertical != null && !vertical.gameObject.activeSelf) vertical.gameObject.SetActive(true);
        if (!gameObject.activeSelf) gameObject.SetActive(true);
        
        // The filter raised by Lock in Play comes down only once a first page has been bound.
        Unlock();
    }
    
    void Switch()
    {
        if (userStage == null || userStage.stageList == null || stageList == null || stageList.Count <= 0
            || panel == null || limitTop == null || limitBottom == null) return;
        
        // Movement since the previous frame; when the panel has not moved, nothing is rebound.
        var diff = panel.transform.localPosition - oldPanelPosition;
        
        oldPanelPosition = panel.transform.localPosition;
        
        if (diff.y == 0) return;
        
        var rows = new UserStageIndex[stageList.Count];
        
        for (int i = 0, m = stageList.Count; i < m; i++)
        {
            if (stageList[i] == null) continue;
            
            // Switch stops when any assigned row is hidden, so reuse only works once the first
            // page has filled the whole pool.
            if (!stageList[i].gameObject.activeSelf) return;
            
            rows[i] = stageList[i];
        }
        
        GameObject bottom = null;
        GameObject top = null;
        
        // Repeats up to the pool size, so a fast scroll can move several rows in one frame; each
        // pass finds the extremes again. bottom holds the row with the greatest local y, and top
        // the row with the least.
        for (int i = 0, m = stageList.Count; i < m; i++)
        {
            bottom = null;
            top = null;
            
            for (int ii = 0, mm = stageList.Count; ii < mm; ii++)
            {
                if (stageList[ii] == null) continue;
                
                if (bottom == null || bottom.transform.localPosition.y < stageList[ii].transform.localPosition.y)
                {
                    bottom = stageList[ii].gameObject;
                }
                
                if (top == null || top.transform.localPosition.y > stageList[ii].transform.localPosition.y)
                {
                    top = stageList[ii].gameObject;
                }
            }
            
            if (bottom == null || top == null) return;
            
            // Scrolling with diff.y above zero, while loaded entries remain past the pool, moves
            // the greatest-y row below the lowest row once it passes limitTop. Example: 30 loaded,
            // 20 rows and topIndex 10 gives 30 > 30, which is false, so no row moves.
            if (userStage.stageList.Length > topIndex + m && diff.y > 0 && bottom.transform.position.y > limitTop.transform.position.y)
            {
                bottom.transform.localPosition = top.transform.localPosition + Offset;
                
                topIndex++;
            }
            else if (0 < topIndex && diff.y < 0 && top.transform.position.y < limitBottom.transform.position.y)
            {
                // The opposite scroll puts the least-y row back above the highest row once it
                // passes limitBottom, down to topIndex 0.
                top.transform.localPosition = bottom.transform.localPosition - Offset;
                
                topIndex--;
            }
        }
        
        // When the pool already reaches the last loaded entry and the greatest-y row is past
        // limitTop, the next StageLimit entries are requested, starting right after those loaded.
        if (bottom != null && userStage.stageList.Length <= topIndex + stageList.Count && diff.y > 0)
        {
            if (bottom.transform.position.y > limitTop.transform.position.y)
            {
                LoadStageList(userStage.stageList.Length, StageLimit);
            }
        }
        
        if (rows != null || rows.Length > 0)
        {
            for (int l = 0, m = stageList.Count; l < m; l++)
            {
                // Bubble sort by descending y, so rows[0] is the highest row on screen.
                for (int ll = 0, mm = m - 1; ll < mm; ll++)
                {
                    if (rows[ll] == null || rows[ll + 1] == null || rows[ll].transform.localPosition.y > rows[ll + 1].transform.localPosition.y) continue;
                    
                    var temp = rows[ll];
                    rows[ll] = rows[ll + 1];
                    rows[ll + 1] = temp;
                }
            }
            
            // Rows are bound from the highest down, with entries from topIndex onward and ranks
            // from topIndex + 1, stopping at the end of the loaded data. Example: topIndex 3 puts
            // entry 3 with rank 4 in the top row.
            int topStageIndex = topIndex;
            int stageListLength = userStage.stageList.Length;
            
            for (int k = 0, m = rows.Length; k < m; k++)
            {
                if (stageListLength <= topStageIndex) break;
                
                if (rows[k] == null || !rows[k].gameObject.activeSelf) continue;
                
                rows[k].Set(topStageIndex + 1, userStage.stageList[topStageIndex].stageId, userStage.stageList[topStageIndex].userName, userStage.stageList[topStageIndex].difficulty, userStage.stageList[topStageIndex].evaluation, userStage.stageList[topStageIndex].playCount, userStage.stageList[topStageIndex].iconId, userStage.stageList[topStageIndex].countryCode, userStage.stageList[topStageIndex].favoriteFlg == 1, userStage.stageList[topStageIndex].clearFlg == 1, userStage.stageList[topStageIndex].isEntryUser == 0, CategoryData == null ? string.Empty : string.IsNullOrEmpty(CategoryData.name) ? string.Empty : CategoryData.name);
                
                topStageIndex++;
            }
        }
    }
    
    Vector3 Offset
    {
        // Pushes each nonzero axis of the serialized offset outward by the template's size.
        // Example: offset (0, -10) with a size y of 100 gives (0, -110). Zero axes stay zero, and
        // with no template the result is a zero vector.
        get
        {
            if (stage == null) return new Vector3();
            
            Vector3 offset = this.offset;
            
            if (offset.x != 0) offset.x += stage.Size.x * (offset.x < 0 ? -1 : 1);
            if (offset.y != 0) offset.y += stage.Size.y * (offset.y < 0 ? -1 : 1);
            
            return offset;
        }
    }
    
    /// <summary>
    /// Width and height of the panel's clip region, which are its z and w values.
    /// </summary>
    public Vector2 Size { get { return panel == null ? new Vector2() : new Vector2(panel.baseClipRegion.z, panel.baseClipRegion.w); } }
    
    void Lock()
    {
        if (filter != null && !filter.gameObject.activeSelf) filter.gameObject.SetActive(true);
    }
    
    void Unlock()
    {
        if (filter != null && filter.gameObject.activeSelf) filter.gameObject.SetActive(false);
    }
    
    /// <summary>
    /// Sets the scroll view's customMovement to zero; Resume restores (0, 1).
    /// </summary>
    public void Pause()
    {
        if (scrollView == null) return;
        
        scrollView.customMovement = new Vector2(0, 0);
    }
    
    public void Resume()
    {
        if (scrollView == null) return;
        
        scrollView.customMovement = movement;
    }
    
    public bool CompareCategoryData(Receiver.UserStageCategory.Data categoryData)
    {
        // False when either side is null.
        if (categoryData == null || CategoryData == null) return false;
        
        return CategoryData == categoryData;
    }
    
    /// <summary>
    /// Editor only: ticking reset destroys the pool and clones the template limit times, placing
    /// each clone one Offset past the previous one, starting at the template's position. Example: a
    /// template at y 0 with offset (0, -110) gives clones at 0, -110, -220 and so on.
    /// </summary>
    void EditorReset()
    {
        if (Application.isPlaying) return;
        
        if (!reset) return;
        reset = false;
        
        if (stage == null) return;
        
        if (stageList != null && stageList.Count > 0)
        {
            for (int i = stageList.Count - 1; i >= 0; i--)
            {
                if (stageList[i] == null) continue;
                
                GameObjectCustom.Destroy(stageList[i].gameObject);
            }
        }
        
        var offset = Offset;
        
        var position = stage.transform.localPosition;
        stageList = new List<UserStageIndex>();
        
        // The template is activated so the clones are created active.
        if (!stage.gameObject.activeSelf) stage.gameObject.SetActive(true);
        
        for (int i = 0; i < limit; i++)
        {
            var obj = GameObjectCustom.Clone(stage.gameObject).GetComponent<UserStageIndex>();
            obj.name += " " + i;
            obj.transform.localPosition = position;
            position = obj.transform.localPosition + offset;
            
            stageList.Add(obj);
        }
        
        // The template is hidden afterwards so only the clones show.
        stage.gameObject.SetActive(false);
    }
}
