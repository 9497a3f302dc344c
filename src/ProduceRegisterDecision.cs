/*
 * When enabled, copies the name and icon chosen so far, held on the ProduceRegisterManager
 * singleton, into the confirmation label and sprite, skipping whichever reference is unset.
 */
using UnityEngine;

public class ProduceRegisterDecision : MonoBehaviour
{
	#region Variable
	
	[SerializeField]
	UILabel nameLabel;
	
	[SerializeField]
	UISprite iconSprite;
	
	#endregion
	
	#region MonoBehaviour拡張
	
	void OnEnable()
	{
		if (nameLabel != null) {
			nameLabel.text = Cross.Singleton<ProduceRegisterManager>.Instance.userName;
		}

		if (iconSprite != null) {
			iconSprite.spriteName = Cross.Singleton<ProduceRegisterManager>.Instance.iconName;
		}
	}
	
	#endregion
}
