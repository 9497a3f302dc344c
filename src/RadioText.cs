/*
 * A cycling option selector that shows the Japanese or US text of the selected Element in a label.
 * It stores the selected index in PlayerPrefs under saveKey. The index is loaded on enable, and it
 * is saved on disable and after each Minus or Plus step. An out-of-range index wraps when roop is
 * set and clamps when it is not.
 */
using UnityEngine;
using System;

[ExecuteInEditMode()]
public class RadioText : MonoBehaviour {
	[Serializable()]
	public class Element {
		public int value;
		public string jpText;
		public string usText;
	}
	
	#region Serializeフィールド

	[SerializeField()]
	private UILabel label;
	[SerializeField()]
	protected Element[] element;
	[SerializeField()]
	private int index = 0;
	[SerializeField()]
	private string saveKey = string.Empty;
	[SerializeField()]
	private bool roop = true;

	#endregion

	#region プロパティ

	/// <summary>
	/// As a side effect this corrects a stale serialized index before reading it; a null or empty
	/// array gives 0, and so does a null element.
	/// </summary>
	public int Value{
		get{
			if(element == null || element.Length <= 0){
				return 0;
			}
			
			if(element.Length <= index){
				// With 3 elements, index 3 becomes 0 when roop is set and 2 when it is not.
				index = roop ? 0 : element.Length - 1;
			}
			if(index < 0){
				// With 3 elements, index -1 becomes 2 when roop is set and 0 when it is not.
				index = roop ? element.Length - 1 : 0;
			}
			
			return element[index] == null ? 0 : element[index].value;
		}
	}

	public string Text{
		get{
			// An index out of range here would throw, because Value is what corrects the index.
			if(element == null || element.Length <= 0){
				return string.Empty;
			}

			return element[index] == null ? string.Empty : Utility.Japanese ? element[index].jpText : element[index].usText;
		}
	}

	/// <summary>
	/// The current index.
	/// </summary>
	public int Index{
		get{
			return index;
		}
	}

	#endregion

	#region メソッド

	public void SetIndex()
	{
		SetIndex(index);
	}

	/// <summary>
	/// Only one correction step is taken, so any index past the end goes to 0 or to the last
	/// element rather than wrapping by the length: with 3 elements and roop set, 5 becomes 0.
	/// </summary>
	public void SetIndex(int index) {
		if(element == null || element.Length <= 0) {
			return;
		}
		
		if(element.Length <= index) {
			index = roop ? 0 : element.Length - 1;
		}
		if(index < 0) {
			index = roop ? element.Length - 1 : 0;
		}
		
		// The corrected value is stored before the label is refreshed; a null element blanks the
		// label.
		this.index = index;
		if(label != null) {
			label.text = element[index] == null ? string.Empty : Utility.Japanese ? element[index].jpText : element[index].usText;
		}
	}

	private void AddIndex(int add) {
		SetIndex(index + add);
	}

	#endregion

	#region MonoBehaviour継承メソッド

	protected virtual void OnEnable() {
		Load();
	}

	protected virtual void OnDisable() {
		Save();
	}

	#endregion

	#region イベント

	public void Minus() {
		AddIndex(-1);
		Save();
	}
	
	public void Plus() {
		AddIndex(1);
		Save();
	}

	#endregion

	#region Playerprefsセーブ

	public void Save() {
		PlayerPrefs.SetInt(saveKey, index);
		// PlayerPrefs.Save writes to storage at once rather than waiting for the application to
		// quit.
		PlayerPrefs.Save();
	}

	public void Load() {
		// A missing key loads index 0, which then goes through the same wrap-or-clamp step.
		SetIndex(PlayerPrefs.GetInt(saveKey, 0));
	}

	#endregion
}
