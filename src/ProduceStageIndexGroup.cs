/*
 * One row holding two stage cards, left and right. Set needs at least two cards in its list,
 * passes each card its record, and hides the whole row only when both records are null. Size
 * reports the area sprite's drawn size, which the list manager uses to space rows apart.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ProduceStageIndexGroup : MonoBehaviour
{
	#region Variable
	[SerializeField]
	UISprite areaSprite;
	
	[SerializeField]
	List<ProduceStageIndex> indexList;

	public Action<Receiver.ProduceStage.Data> onClick;
	#endregion

	#region Property
	public Vector2 Size {
		get {
			if(areaSprite == null) {
				return new Vector2();
			}
			return Cross.NGUIUtility.DrawingSize(areaSprite);
		}
	}

	public int Count {
		get {
			if(indexList == null) {
				return 0;
			}
			return indexList.Count;
		}
	}
	#endregion

	#region Public
	public void Set(Receiver.ProduceStage.Data left, Receiver.ProduceStage.Data right) {
		if(indexList == null || indexList.Count < 2) {
			return ;
		}
		
		if(indexList[0] != null) {
			indexList[0].Set(left);
		}
		if(indexList[1] != null) {
			indexList[1].Set(right);
		}


		bool active = !(left == null && right == null);
		
		if(this.gameObject.activeSelf != active) {
			this.gameObject.SetActive(active);
		}
	}
	#endregion
}
