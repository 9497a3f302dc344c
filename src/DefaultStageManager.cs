/*
 * Builds the default-stage selection pages, with PageIconCount stages on each page. Three
 * DefaultStageGroup slots show the current page, the next page and the previous page, and both
 * neighbours wrap around. OnEnable derives the page from the current stage and hands SetPage to
 * pivotMove as its page callback. It then fills the three slots and allows dragging only when
 * there is more than one page.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DefaultStageManager : SceneBase
{
    [SerializeField]
    private PivotMove            pivotMove;
    [SerializeField]
    private List<DefaultStageGroup>   defaultStageGroupList;

    public const      int        PageIconCount = 20;

    private int currentStage = 1;
    private int currentPage = 1;
    private int maxPage = 1;

    public override Scene Scene{ get{ return Scene.DefaultStage; } }

    private void OnEnable()
    {
        currentStage = StageData.CurrentDafaultStage;
        // This is a ceiling division: stage 20 gives 20/20 + 0 = page 1, and stage 21 gives 21/20
        // + 1 = page 2.
        currentPage = currentStage / PageIconCount + (currentStage % PageIconCount > 0 ? 1 : 0);
        maxPage = currentPage;

        // Exactly PivotMove.LinkCount groups are required, because the code below addresses slots
        // 0, 1 and 2 directly; only the first slot is null-checked here.
        if(pivotMove != null && defaultStageGroupList != null && defaultStageGroupList.Count == PivotMove.LinkCount && defaultStageGroupList[0] != null)
        {
            pivotMove.Set(PageIconCount, currentStage, currentPage, SetPage);

            {
                SetPage(0, currentPage);
            }

            {
                var l_page = currentPage + 1;
                // Going past the last page wraps back to page 1.
                if(maxPage < l_page)
                {
                    l_page = 1;
                }
                SetPage(1, l_page);
            }

            {
                var l_page = currentPage - 1;
                // Going below page 1 wraps to the last page.
                if(l_page <= 0)
                {
                    l_page = maxPage;
                }
                SetPage(2, l_page);
            }

            var move = (maxPage != 1);
            if(pivotMove.enabled != move)
            {
                pivotMove.enabled = move;
            }
            defaultStageGroupList[0].ActiveDragObject(move);
            defaultStageGroupList[1].ActiveDragObject(move);
            defaultStageGroupList[2].ActiveDragObject(move);
        }
    }

    private void SetPage(int index, int page)
    {
        // Page 0, a negative index, an index beyond the list and a null slot are all ignored.
        if(page == 0 || index < 0 || defaultStageGroupList == null || defaultStageGroupList.Count <= index || defaultStageGroupList[index] == null)
        {
            return;
        }

        // This is the first stage number on the page: a group of 20 on page 3 starts at 20 * 2 + 1
        // = 41.
        var number = (defaultStageGroupList[index].Count * (page - 1)) + 1;
        defaultStageGroupList[index].Set(number, currentStage);
    }
}
