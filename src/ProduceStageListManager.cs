/*
 * Shows the player's stages in a scrolling list that reuses a fixed set of two-card rows. Show
 * loads the user status if needed and then the stage list; the result fills the rows in order, two
 * records per row, and a tutorial background is shown when there are no stages. On each Update,
 * Switch follows the panel's vertical movement, moves rows that pass the top or bottom limit to
 * the other end while tracking which record row is at the top, then refills the visible rows. In
 * the editor, ticking reset rebuilds the row clones from the template.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[ExecuteInEditMode]
public class ProduceStageListManager : MonoBehaviour
{
	#region Variable

	[SerializeField]
	ProduceStageIndexGroup group;

	[SerializeField]
	UIPanel panel;
	
	[SerializeField]
	UILabel nameLabel;

	[SerializeField]
	GameObject limitTop;

	[SerializeField]
	GameObject limitBottom;

	[SerializeField]
	GameObject parent;
	
	[SerializeField]
	UISprite tutorialSprite;

	[SerializeField]
	List<ProduceStageIndexGroup> groupList;

	/// <summary>
	/// Last loaded list; Switch does nothing until it is set.
	/// </summary>
	Receiver.ProduceStage produceStage;

	/// <summary>
	/// Index of the record row shown at the top, so records topIndex*2 and topIndex*2+1 fill the
	/// top row, e.g. 3 means records 6 and 7.
	/// </summary>
	int topIndex = 0;

	public Action<Receiver.ProduceStage.Data> onClick;
	
	#region Editor
	[SerializeField]
	bool reset = false;
	
	[SerializeField]
	Vector3 offset = Vector3.zero;
	
	/// <summary>
	/// Spacing between rows: each nonzero axis of offset is pushed further from zero by the
	/// template row's size, e.g. offset.y -10 with a row 120 high gives -130, while zero axes stay
	/// zero.
	/// </summary>
	Vector3 Offset {
		get {
			if(group == null) {
				return new Vector3();
			}
			Vector3 ofs = offset;
			if(ofs.x != 0.0f) {
				ofs.x += group.Size.x * (ofs.x < 0 ? -1 : 1);
			}
			if(ofs.y != 0.0f) {
				ofs.y += group.Size.y * (ofs.y < 0 ? -1 : 1);
			}
			return ofs;
		}
	}
	Vector3 oldPanelPosition = new Vector3();
	
	[SerializeField]
	int limit = 10;
	#endregion
	#endregion

	#region Public
	public void Show() {

		// 通信中かも知れないのでLoading表示
		Loading.On(false);

		if(Service.UserStatus == null || string.IsNullOrEmpty(Service.UserStatus.user_name)) {
			Service.LoadUserStatus(delegate () {
				Service.LoadUserStageList(LoadUserStageListResult);
			});
		} else {
			Service.LoadUserStageList(LoadUserStageListResult);
		}
	}
	#endregion

	#region MonoBehaviour拡張
	void Update()
	{
		Switch ();
		EditorReset();
	}
	#endregion
	
	
	#region Private
	void LoadUserStageListResult(Receiver.ProduceStage result)
	{
		if(result == null) {
			return ;
		}

		if (this.nameLabel != null) {
			if(Service.UserStatus == null) {
				nameLabel.text = string.Empty;
			} else {
				nameLabel.text = "Name : " + Service.UserStatus.user_name;
			}
		}

		produceStage = result;

		Receiver.ProduceStage.Data[] stageList = this.produceStage.stageList;
		if (stageList == null || stageList.Length <= 0) {
			if (this.tutorialSprite != null) {
				tutorialSprite.spriteName = "bg_tutorial_" + (Utility.CountryCode == "jp" ? "jp" : "en");
				tutorialSprite.color = Color.white;
			}
		}
		else if (this.tutorialSprite != null) {
			tutorialSprite.spriteName = "white";
		}
		int index = 0;
		int length = stageList == null ? 0 : stageList.Length;
		
		// Rows are filled in list order, so row i gets records 2i and 2i+1; rows past the end of
		// the data get nulls and hide themselves.
		for (int i = 0, c = this.groupList.Count; i < c; i++) {
			if (this.groupList[i] == null) {
				continue ;
			}
			Receiver.ProduceStage.Data left  = length > index     ? stageList[index    ] : null;
			Receiver.ProduceStage.Data right = length > index + 1 ? stageList[index + 1] : null;
			groupList[i].Set(left, right);
			groupList[i].onClick = OnClick;
			index += 2;
		}
		Loading.Off();
		

		if(this.parent != null && !parent.gameObject.activeSelf) {
			this.parent.gameObject.SetActive(true);
		}
	}

	void Switch()
	{
		if (this.produceStage == null || this.produceStage.stageList == null || 
		    this.groupList == null   ||  this.groupList.Count <= 0 || 
		    this.panel == null       ||      this.limitTop == null || 
		    this.limitBottom == null) {
			return ;
		}
		
		
		// Stored every frame before the zero check, so delta covers only the movement since the
		// last Update.
		Vector3 delta = panel.transform.localPosition - oldPanelPosition;
		
		oldPanelPosition = panel.transform.localPosition;
		if (delta.y == 0.0f) {
			return ;
		}
		
		ProduceStageIndexGroup[] tempGroupList = new ProduceStageIndexGroup[groupList.Count];
		for(int i = 0, c = groupList.Count; i < c; i++) {
			if(groupList[i] == null) {
				continue;
			}
			
			tempGroupList[i] = groupList[i];
		}
		
		// One pass per row, so a fast scroll can move up to that many rows in a single frame; each
		// pass finds the highest and lowest row by local y.
		for (int loop = 0, c_loop = this.groupList.Count; loop < c_loop; loop++) {
			
			GameObject topItem = null;
			GameObject bottomItem = null;
			
			for (int i = 0, c = this.groupList.Count; i < c; i++) {
				if (this.groupList[i] == null) {
					continue ;
				}
				
				if (topItem == null || topItem.transform.localPosition.y < groupList[i].transform.localPosition.y) {
					topItem = groupList[i].gameObject;
				}
				
				if (bottomItem == null || bottomItem.transform.localPosition.y > groupList[i].transform.localPosition.y) {
					bottomItem = groupList[i].gameObject;
				}
			}

			if(topItem == null || bottomItem == null) {
				return ;
			}
			
			// Number of record rows, rounding up, e.g. 7 records give 4 rows.
			int bottomMax = this.produceStage.stageList.Length / 2 + (this.produceStage.stageList.Length % 2 > 0 ? 1 : 0);
			
			// Scrolling up: if more record rows remain below those shown and the top row has
			// passed limitTop, that row is placed one Offset from the bottom row and topIndex
			// advances.
			if (bottomMax > this.topIndex + c_loop && delta.y > 0) {
				if (topItem.transform.position.y > this.limitTop.transform.position.y) {
					topItem.transform.localPosition = bottomItem.transform.localPosition + this.Offset;
					++this.topIndex ;
					continue ;
				}
			}
			
			
			// Scrolling down: a bottom row that has fallen below limitBottom is placed one Offset
			// back from the top row, and topIndex steps back but never below 0.
			if (0 < this.topIndex && delta.y < 0) {
				if (bottomItem.transform.position.y < this.limitBottom.transform.position.y) {
					bottomItem.transform.localPosition = topItem.transform.localPosition - this.Offset;
					--this.topIndex ;
				}
			}
		}
		
		
		if (tempGroupList != null || tempGroupList.Length > 0) {
			for (int i = 0, c = this.groupList.Count; i < c; i++) {
				// Bubble sort by descending local y, so tempGroupList runs from top to bottom on
				// screen.
				for (int ii = 0, c2 = c - 1; ii < c2; ii++) {
					if(tempGroupList[ii] == null || tempGroupList[ii + 1] == null || tempGroupList[ii].transform.localPosition.y > tempGroupList[ii + 1].transform.localPosition.y) {
						continue ;
					}
					
					ProduceStageIndexGroup buffer = tempGroupList[ii];
					tempGroupList[ii] = tempGroupList[ii + 1];
					tempGroupList[ii + 1] = buffer;
				}
			}
			
			int topLeftIndex = this.topIndex * 2;
			int length = this.produceStage.stageList.Length;
			
			// Active rows are refilled from top to bottom starting at record topIndex*2; inactive
			// rows are skipped and keep their records.
			for (int i = 0, c = tempGroupList.Length; i < c; i++) {
				if (tempGroupList[i] == null || ! tempGroupList[i].gameObject.activeSelf) {
					continue ;
				}
				
				Receiver.ProduceStage.Data left  = length > topLeftIndex     ? this.produceStage.stageList[topLeftIndex    ] : null;
				Receiver.ProduceStage.Data right = length > topLeftIndex + 1 ? this.produceStage.stageList[topLeftIndex + 1] : null;
				tempGroupList[i].Set(left, right);
				topLeftIndex += 2;
			}
		}
		return ;
	}

	/// <summary>
	/// Editor-only rebuild triggered by the reset checkbox: it destroys the current rows and clones
	/// the template limit times, starting at the template's position with each clone one Offset
	/// from the previous one, then hides the template.
	/// </summary>
	void EditorReset() 
	{
		if (UnityEngine.Application.isPlaying) {
			return ;
		}
		if (!reset) {
			return;
		}
		reset = false;
		
		if (this.group == null) {
			return ;
		}
		if (this.groupList != null && this.groupList.Count > 0) {
			for (int i = groupList.Count - 1; i >= 0; --i) {
				if (this.groupList[i] == null) {
					continue;
				}
				Cross.GameObjectCustom.Destroy(groupList[i].gameObject);
			}
		}
		
		Vector3 offset = this.Offset;
		Vector3 position = this.group.transform.localPosition;
		
		this.groupList = new List<ProduceStageIndexGroup>();
		
		
		if (!this.group.gameObject.activeSelf) {
			this.group.gameObject.SetActive(true);
		}
		
		
		for (int loop = 0; loop<limit; ++loop) {
			ProduceStageIndexGroup newGroup = Cross.GameObjectCustom.Clone(this.group.gameObject).GetComponent<ProduceStageIndexGroup>();
			newGroup.gameObject.name = newGroup.gameObject.name + " " + loop;
			newGroup.transform.localPosition = position;
			position = newGroup.transform.localPosition + offset;
			this.groupList.Add(newGroup);
		}
		
		this.group.gameObject.SetActive(false);
		return ;
	}
	#endregion
	
	#region ProduceStageIndex
	void OnClick(Receiver.ProduceStage.Data stage)
	{
		if(this.onClick == null) {
			return ;
		}
	
		this.onClick(stage);
	}
	
	#endregion
}
