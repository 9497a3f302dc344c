/*
 * Runs a carousel of LinkCount stage groups that slide sideways until one sits on pivot, cycling
 * through a larger number of pages. Each frame, LateUpdate reads a touch or mouse release as a
 * flick toward the next or previous link, or else eases the chosen link toward pivot with
 * MoveToPivot, moving the other links by the same amount. RotationIndex notices when the nearest
 * link changes, moves the link left behind to the far side and asks rotation to fill it with the
 * right page. Set builds the page markers, whose clicks reach MoveFromPage and MoveFrom; these
 * steer to a link while filter blocks input until MoveComplete.
 */
using UnityEngine;
using System.Collections.Generic;
using Cross;


[ExecuteInEditMode]
public class PivotMove : MonoBehaviour
{
    /// <summary>
    /// The point the centred link is aligned to; distances to it decide which link is current.
    /// </summary>
    [SerializeField] GameObject pivot;

	//Stage
	[SerializeField] GameObject[] link = new GameObject[LinkCount];
	
	/// <summary>
	/// Number of stage groups Reset builds; MoveFromPage also needs at least this many links.
	/// </summary>
	public const int LinkCount = 3;

	[SerializeField] SpeedPerTime speedPertime = new SpeedPerTime(1, 10);

	/// <summary>
	/// Once a moving link is closer than this to pivot, MoveToPivot snaps it exactly and calls its
	/// completion.
	/// </summary>
	[SerializeField] float limitDistance = 0.1f;

	/// <summary>
	/// Greatest distance from pivot at which Admit is true and a designated link counts as reached.
	/// </summary>
	[SerializeField] float admitDistance = 50;

    /// <summary>
    /// Only the x part is used: a release whose horizontal drag is at least this large counts as a
    /// flick.
    /// </summary>
    [SerializeField] Vector3 limitFlickSpeed = Vector3.right * 1f;

	/// <summary>
	/// Seconds a touch may last and still count as a flick.
	/// </summary>
	[SerializeField] float limitFlickTime = 0.5f;

	/// <summary>
	/// Drag of the last release; while its x still meets the flick limit, LateUpdate keeps heading
	/// for the flick target.
	/// </summary>
	Vector3 flickSpeed = Vector3.zero;

    Vector3 oldTouchPosition = Vector3.zero;

	/// <summary>
	/// The link being moved toward pivot this frame.
	/// </summary>
	GameObject near = null;

	/// <summary>
	/// Link set by MoveFrom, followed instead of any flick target or nearest link.
	/// </summary>
	GameObject designation = null;

	float flickTime = 0;

	//PivotMovePoint
	[SerializeField] PivotMovePoint basePivotMovePoint;

	[SerializeField] GameObject pivotArea;

	/// <summary>
	/// Gap between page markers on each axis, before they are squeezed into pivotArea.
	/// </summary>
	[SerializeField] Vector3 pivotSpace = Vector3.right * 10;

	[SerializeField] GameObject baseStageGroup;

	/// <summary>
	/// Distance between neighbouring links, used both to lay them out and to move a link to the far
	/// side.
	/// </summary>
	[SerializeField] Vector3 lineOffset = new Vector3(450, 0, 0);

	/// <summary>
	/// Shown during a MoveFrom until MoveComplete hides it.
	/// </summary>
	[SerializeField] GameObject filter = null;

	List<PivotMovePoint> pivotMovePointList = null;

	/// <summary>
	/// Number of pages, worked out in Set.
	/// </summary>
	int page = 0;

	int stage = 0;

	/// <summary>
	/// Page shown on the centred link, counted from 1.
	/// </summary>
	int currentPage = 0;

	/// <summary>
	/// Called with a link index and the page that link should show.
	/// </summary>
	System.Action<int, int> rotation = null;

	/// <summary>
	/// Index of the link that was nearest at the last RotationIndex.
	/// </summary>
	int oldIndex = 0;

	bool admit = false;

	public bool Admit { get { return admit; } }

	bool isMoveFrom = false;

	public bool IsMoveFrom { get { return isMoveFrom; } }

	[SerializeField] bool reset = false;

	/// <summary>
	/// Position in link of the link nearest pivot, or 0 when the array is empty or no entry
	/// matches.
	/// </summary>
	public int CurrentIndex {
		get {
			if (link == null || link.Length <= 0) {
				return 0;
			}
			GameObject near = SearchNearGameObject(pivot, 0, link);
			if (near != null) {
				for (int i = 0, max = link.Length; i < max; i++) {
					if (link[i] == null) {
						continue;
					}
					if (near == link[i].gameObject) {
						return i;
					}
				}
			}
			return 0;
		}
	}

	public GameObject CurrentLink {
		get {
			int index = CurrentIndex;
            if (link == null || link.Length <= 0 || link.Length <= index) {
                return null;
            }
			return link[index];
		}
	}

	private void LateUpdate ()
	{
		// ExecuteInEditMode would also run this in the editor, where no sliding should happen.
		if (!Application.isPlaying) {
			return;
		}

		if (pivot == null || link == null || link.Length <= 0) {
			return;
		}

        // While a finger or mouse button is held and no MoveFrom is running, no easing step runs,
        // so the links stay put until release.
        if (!isMoveFrom && Input.touchCount > 0)
		{
			switch (Input.GetTouch(0).phase) {
			case TouchPhase.Began:
				flickSpeed = Vector3.zero;
				designation = null;
                flickTime = Time.realtimeSinceStartup;
                oldTouchPosition = Input.GetTouch(0).position;
				break;

			case TouchPhase.Ended:
			case TouchPhase.Canceled:
				// Only quick touches count, and the flick is the whole drag from touch start to
				// release in screen pixels, not divided by the time.
				if (Time.realtimeSinceStartup - flickTime <= limitFlickTime) {
                    flickSpeed = Input.GetTouch(0).position - (Vector2)oldTouchPosition;
                    if (Mathf.Abs (limitFlickSpeed.x) <= Mathf.Abs (flickSpeed.x)) {
                        int index = CurrentIndex;
                        // A leftward drag picks the next link and a rightward one the previous,
                        // wrapping; with 3 links, index 2 flicked left goes to 0.
                        if (flickSpeed.x < 0) {
							index += 1;
							if (link.Length <= index) {
								index = 0;
							}
						}
						else if (flickSpeed.x > 0) {
							index -= 1;
							if (index < 0) {
								index = link.Length - 1;
							}
						}
						near = link[index];
						// One easing step runs at once on release; later frames continue it
						// through the last branch.
						admit = Mathf.Abs(MoveToPivot(pivot, near, speedPertime.Speed(), limitDistance, MoveComplete, link)) <= admitDistance;
					}
					else{
						near = null;
					}
				}
				break;
			}
		}
		else if (!isMoveFrom && Input.GetMouseButton(0))
		{
			if (Input.GetMouseButtonDown(0))
			{
				flickSpeed = Vector3.zero;
				designation = null;
			}
			// The cursor is tracked every held frame, so the release is compared with the last
			// held frame's position and no time limit applies.
			oldTouchPosition = Input.mousePosition;
		}
		else if (!isMoveFrom && Input.GetMouseButtonUp(0)) {
			flickSpeed = Input.mousePosition - oldTouchPosition;
			oldTouchPosition = Input.mousePosition;
			if (Mathf.Abs (limitFlickSpeed.x) <= Mathf.Abs (flickSpeed.x)) {
				// As with touches, a flick to the left heads for the next link and one to the right
				// for the previous one, wrapping at both ends of the array.
				near = link[(CurrentIndex + (flickSpeed.x < 0 ? 1 : link.Length - 1)) % link.Length];
			}
			else{
				near = null;
			}

		}
		else {
            // With no designation, the flick target is kept until it is not the second-nearest
            // link and lies within admitDistance along x. Then near becomes the nearest link and
            // flickSpeed is cleared, handing over to plain nearest-link snapping.
            if (designation == null) {
				if (Mathf.Abs (limitFlickSpeed.x) <= Mathf.Abs (flickSpeed.x)) {
					GameObject old = SearchNearGameObject(pivot, 1, link);
					if(old != near){
						float distance = Mathf.Abs(pivot.transform.localPosition.x - near.transform.localPosition.x);
						if(distance <= admitDistance){
                            near = SearchNearGameObject(pivot, 0, link);
                            flickSpeed = Vector3.zero;
						}
					}
				}
				else{
					// Without a flick, the carousel settles back on whichever link is nearest.
					near = SearchNearGameObject(pivot, 0, link);
				}
                
			}
			else if (isMoveFrom || Mathf.Abs(Vector3.Distance(pivot.transform.position, designation.transform.position)) > admitDistance) {
				near = designation;
			}
			else {
				designation = null;
				near = null;
			}
			// MoveToPivot returns 0 when nothing moves, so Admit is true at rest; PivotMovePoint
			// ignores clicks while Admit is false.
			admit = Mathf.Abs(MoveToPivot(pivot, near, speedPertime.Speed(), limitDistance, MoveComplete, link)) <= admitDistance;
		}

		RotationIndex();
	}

	/// <summary>
	/// The page count is stage divided by pageIconCount, rounded up: 25 stages at 10 per page give
	/// 3 pages. The rotation handler is added to any already held, and the markers are rebuilt
	/// around currentPage.
	/// </summary>
	public void Set(int pageIconCount, int visibleStage, int currentPage, System.Action<int, int> rotation)
	{
		if (pageIconCount < 0 || visibleStage < 0 || currentPage < 0) {
			return;
		}
		this.stage = visibleStage;
		this.page = (stage % pageIconCount > 0) ? (stage / pageIconCount) + 1 : stage / pageIconCount;
		this.currentPage = currentPage;
		this.rotation += rotation;
		// マーカーの生成
		CreatePivotMovePoint(page, currentPage);
		if (filter != null && filter.activeSelf) {
			filter.SetActive(false);
		}
	}

	// ---------------------------------------
	// pivot : 移動の基準となる座標
	// moveRate : 移動先の移動速度１～
	// limitDistance : 移動を止める距離
    float MoveToPivot(GameObject pivot, GameObject target, float moveRate, float limitDistance, System.Action complete, params GameObject[] link)
    {
        // Moves target by moveRate, capped at 1, of its offset to pivot, and every other link by
        // the same amount so spacing is kept. With target at x 100, pivot at 0 and rate 0.2, all
        // links move by -20.
        if (pivot == null || target == null || target.transform.localPosition == pivot.transform.localPosition || moveRate == 0)
        {
            // When target already sits exactly on pivot, the method returns 0 without calling
            // complete.
            return 0f;
        }

        var distance = (target.transform.localPosition - pivot.transform.localPosition) * (moveRate > 1f ? 1f : moveRate);
        target.transform.localPosition -= distance;

        for (int i = 0, max = link.Length; i < max; i++)
        {
            if (link[i] == null || link[i] == target)
            {
                continue;
            }
            link[i].transform.localPosition -= distance;
        }

        // Below limitDistance, the leftover gap is closed on all links and complete runs; the
        // value returned is the gap before that snap.
        var space = Vector3.Distance(pivot.transform.localPosition, target.transform.localPosition);
        if (space < limitDistance)
        {
            var spaceOffset = pivot.transform.localPosition - target.transform.localPosition;
            target.transform.localPosition += spaceOffset;

            for (int i = 0, max = link.Length; i < max; i++)
            {
                if (link[i] == null || link[i] == target)
                {
                    continue;
                }
                link[i].transform.localPosition += spaceOffset;
            }

            if (complete != null)
            {
                complete();
            }
        }
        return space;
    }
	

	// 並べ替え
	GameObject SearchNearGameObject(GameObject pivot, int index, params GameObject[] array)
	{
		// Returns the index-th nearest entry to pivot (0 is the nearest), or null when index is
		// out of range. The bubble sort works on a copy, so the caller's array keeps its order.
		if (pivot == null || index < 0 || array == null || array.Length <= index) {
			return null;
		}
		GameObject[] copy = new GameObject[array.Length];
		for (int i = 0, max = array.Length; i < max; i++) {
			copy[i] = array[i];
		}

        for (int i = 0, last = copy.Length; i < last; i++)
        {
            for (int j = 0, count = copy.Length - 1; j < count; j++)
            {
                if (copy[j] == null && copy[j + 1] == null) {
                    continue;
                }
                
                // An empty slot counts as farthest, so it sinks to the end.
                var a = copy[j] == null ? float.MaxValue : Vector3.Distance(pivot.transform.localPosition, copy[j].transform.localPosition);
                var b = copy[j + 1] == null ? float.MaxValue : Vector3.Distance(pivot.transform.localPosition, copy[j + 1].transform.localPosition);
                if (a > b)
                {
                    var swap = copy[j];
                    copy[j] = copy[j + 1];
                    copy[j + 1] = swap;
                }
            }
        }
        return copy[index];
    }
    
    
    // ポジション置換
    void AdjustPosition(GameObject target, Vector3 adjust, params GameObject[] exception)
    {
        // Moves target to adjust while keeping the listed objects where they are in the world.
        // They are detached first and reattached after, since setting Transform.parent keeps world
        // position. With no listed objects, the method does nothing.
        if (target == null || target.transform.localPosition == adjust || exception == null || exception.Length <= 0)
        {
            return;
        }
        
        var parents = new Transform[exception.Length];
        for (int i = 0, last = exception.Length; i < last; i++)
        {
            if (exception[i] == null) {
                continue;
            }
            parents[i] = exception[i].transform.parent;
            exception[i].transform.parent = null;
        }
        
        target.transform.localPosition = adjust;
        
        for (int i = 0, last = exception.Length; i < last; i++)
        {
            if (exception[i] == null) {
                continue;
            }
            exception[i].transform.parent = parents[i];
        }
    }

	public void MoveFromPage(int page)
	{
		// currentPage is set to the page just before the target, on the side moved from, so the
		// single step RotationIndex takes on arrival lands on page. With 5 pages, currentPage 2
		// and page 4, it becomes 3, and the forward step makes it 4.
		if (link == null || link.Length < LinkCount || currentPage == page) {
			return;
		}
		int index = 0;
		int currentIndex = CurrentIndex;
		if (currentPage < page) {
			currentPage = page - 1;
			index = currentIndex + 1;
		}
		else if (currentPage > page) {
			currentPage = page + 1;
			index = currentIndex - 1;
		}
		// Both the page and the index wrap, the page into 1 to page.
		if (currentPage < 1) {
			currentPage = this.page;
		}
		else if (currentPage > this.page) {
			currentPage = 1;
		}
		if (index < 0) {
			index = link.Length - 1;
		}
		else if (index >= link.Length) {
			index = 0;
		}
		// The target page is loaded into the neighbour link before the carousel moves toward it.
		rotation(index, page);
		MoveFrom(index);
	}

	public void MoveFrom(int index)
	{
		if (link == null || link.Length <= index) {
			return;
		}
		MoveFrom(link[index]);
	}

	public void MoveFrom(GameObject target)
	{
		// isMoveFrom stops LateUpdate reading input until MoveComplete clears it.
		designation = target;
		isMoveFrom = true;
		if (filter != null && !filter.activeSelf) {
			filter.SetActive(true);
		}
	}
	
	// マーカー生成
	void CreatePivotMovePoint(int page, int current)
	{
		// Clones one marker per page from the template, giving the i-th marker page i+1. On each
		// axis the markers are pivotSpace apart and centred on pivotArea, unless that row is wider
		// than pivotArea's scale; then they are spread across the scale from its low edge. With 4
		// pages and pivotSpace.x 10, a scale of 100 puts them at -15, -5, 5 and 15 from the
		// centre, while a scale of 20 gives steps of 20/3 from -10.
		if (page == 0 || basePivotMovePoint == null || pivotArea == null) {
			return;
		}

		float startX = 0;
		float stepX = 0;
		float startY = 0;
		float stepY = 0;
		float startZ = 0;
		float stepZ = 0;
		// There are 0 gaps for a single page, which then, with a scale not below zero, takes the
		// spaced branch and sits at the centre.
		int space = page - 1;

		if (pivotArea.transform.localScale.x < pivotSpace.x * space) {
			stepX = pivotArea.transform.localScale.x / space;
			startX = pivotArea.transform.localPosition.x - pivotArea.transform.localScale.x * 0.5f;	
		}
		else {
			stepX = pivotSpace.x;
			startX = pivotArea.transform.localPosition.x - stepX * space * 0.5f;
		}

		if (pivotArea.transform.localScale.y < pivotSpace.y * space) {
			stepY = pivotArea.transform.localScale.y / space;
            startY = pivotArea.transform.localPosition.y - pivotArea.transform.localScale.y * 0.5f;	
		}
		else {
			stepY = pivotSpace.y;
			startY = pivotArea.transform.localPosition.y - stepY * space * 0.5f;
		}

		if (pivotArea.transform.localScale.z < pivotSpace.z * space) {
			stepZ = pivotArea.transform.localScale.z / space;
            startZ = pivotArea.transform.localPosition.z - pivotArea.transform.localScale.z * 0.5f;	
		}
		else {
			stepZ = pivotSpace.z;
			startZ = pivotArea.transform.localPosition.z - stepZ * space * 0.5f;
		}

		// 古いマーカーを削除
		if (pivotMovePointList != null && pivotMovePointList.Count > 0)
		{
			for (int i = 0, max = pivotMovePointList.Count; i < max; i++)
			{
				if (pivotMovePointList[i] == null) {
					continue;
				}
				GameObjectCustom.Destroy(pivotMovePointList[i].gameObject);
			}
		}
		
		// 新しくマーカーを作成する
		pivotMovePointList = new List<PivotMovePoint>();
        for (int i = 0; i < page; i++)
        {
            PivotMovePoint pivotMovePoint = GameObjectCustom.Clone(basePivotMovePoint.gameObject).GetComponent<PivotMovePoint>();
			pivotMovePoint.name += " " + i;
			pivotMovePoint.Set(this, current, i + 1);
            pivotMovePoint.transform.SetLocalPosition (startX + i * stepX, startY + i * stepY, startZ + i * stepZ);
            if (!pivotMovePoint.gameObject.activeSelf)
            {
                pivotMovePoint.gameObject.SetActive(true);
            }
			pivotMovePointList.Add(pivotMovePoint);
        }

		if (PivotMovePoint.selection != null) {
			PivotMovePoint.selection(current);
		}

        // The template and area are hidden after use; their transforms still serve later rebuilds.
        if (basePivotMovePoint.gameObject.activeSelf)
        {
        	basePivotMovePoint.gameObject.SetActive(false);
        }
        if (pivotArea.activeSelf)
		{
			pivotArea.SetActive(false);
		}
	}

	void RotationIndex()
	{
		if (link == null || link.Length <= 0) {
			return;
		}

		if (link == null || link.Length <= 0 || oldIndex == CurrentIndex) {
			return;
		}
		int newIndex = CurrentIndex;
		int index = 0;
		float sign = 0f;
		// Forward step: the link before the old one moves to lineOffset beyond the new one, and
		// currentPage advances, wrapping past page to 1.
		System.Action sideA = () =>
		{
			sign = 1f;
			index = oldIndex - 1;
            if (index < 0)
            {
                index = link.Length - 1;
            }
			currentPage++;
			if (page < currentPage) {
				currentPage = 1;
			}
        };

        // Backward step, the mirror of the forward one.
        System.Action sideB = () =>
        {
			sign = -1f;
            index = oldIndex + 1;
            if (link.Length <= index)
            {
                index = 0;
            }
			currentPage--;
			if (currentPage < 1) {
				currentPage = page;
			}
        };

		// Going from the last index to 0 counts as forward and from 0 to the last as backward, so
		// with 3 links a change from 2 to 0 is forward.
		if (newIndex == 0 && oldIndex == link.Length - 1) {
			sideA();
		}
		else if (newIndex == link.Length - 1 && oldIndex == 0) {
			sideB();
		}
		else if (oldIndex < newIndex) {
			sideA();
		}
		else if (oldIndex > newIndex) {
			sideB();
		}

		link[index].transform.localPosition = link[newIndex].transform.localPosition + lineOffset * sign;

		if (rotation != null) {
			if (sign < 0) {
				// The recycled link gets the page next to currentPage on its side: moving forward
				// from page 3 of 3, currentPage wraps to 1 and the link gets page 2.
				rotation(index, 1 > currentPage - 1 ? page : currentPage - 1);
			}
			else {
				rotation(index, page < currentPage + 1 ? 1 : currentPage + 1);
			}
		}

		if (PivotMovePoint.selection != null) {
			PivotMovePoint.selection(currentPage);
		}

		oldIndex = newIndex;
	}

	void MoveComplete()
	{
		// On arrival, both neighbours of the centred link are reloaded with the pages around
		// currentPage; then input is released and filter hidden.
		if (rotation != null && link != null && link.Length > 0) {
			int currentIndex = CurrentIndex;

			// The forward neighbour wraps to page 1 past the last page, and the backward
			// neighbour to page.
			rotation(currentIndex + 1 >= link.Length ? 0 : currentIndex + 1, currentPage + 1 > page ? 1 : currentPage + 1);
			rotation(currentIndex - 1 < 0 ? link.Length - 1 : currentIndex - 1, currentPage - 1 < 1 ? page : currentPage - 1);
		}

		isMoveFrom = false;

		if (filter != null && filter.activeSelf) {
			filter.SetActive(false);
		}
	}

	private void Update()
	{
		// ExecuteInEditMode lets this run in the editor, where Reset does its work.
		Reset();
	}

	private void Reset()
	{
		// Acts only in edit mode with reset ticked. Unity also calls a method named Reset when the
		// component is reset, and that call does nothing here unless the flag is set.
		if (Application.isPlaying) {
			return;
		}
		if (!reset) {
			return;
		}
		if (baseStageGroup == null) {
			return;
		}
		reset = false;
		for (int i = 0, max = link.Length; i < max; i++) {
			if (link[i] == null) {
				continue;
			}
			GameObjectCustom.Destroy(link[i]);
		}
		link = new GameObject[LinkCount];

        // Odd indices go right and even ones left, one lineOffset further per pair, so 3 links sit
        // at the template position, +offset and -offset.
        for (int i = 0, max = link.Length; i < max; i++)
        {
            link[i] = GameObjectCustom.Clone(baseStageGroup);
            link[i].gameObject.name += string.Empty + (i + 1);
            if (i > 0)
            {
                float sign = i % 2 == 0 ? -1f : 1f;
                link[i].transform.localPosition += lineOffset * sign * ((i + 1) / 2);
            }
            if (!link[i].gameObject.activeSelf)
            {
                link[i].gameObject.SetActive(true);
            }
        }
		oldIndex = CurrentIndex;

        if (baseStageGroup.gameObject.activeSelf)
        {
            baseStageGroup.gameObject.SetActive(false);
        }
	}
}
