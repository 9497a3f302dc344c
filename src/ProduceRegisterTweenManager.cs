/*
 * Drives two position tweens that slide panels in and out, hiding each panel's object once its
 * outgoing tween finishes. The start tween hides its object after playing in reverse, and the end
 * tween hides its object after playing forward. A flag per tween records the latest direction, so
 * a finish handler that fires after the direction has changed leaves the object visible.
 */
using UnityEngine;

public class ProduceRegisterTweenManager : MonoBehaviour
{
	#region Variable
	
	[SerializeField]
	TweenPosition start;
	
	[SerializeField]
	TweenPosition end;
	
	bool startPlayForward = false;
	bool startPlayReverse = false;
	
	bool endPlayForward   = false;
	bool endPlayReverse   = false;

	#endregion
	
	#region Private
	public void StartPlayForward()
	{
		if (start == null) {
			return;
		}
		this.startPlayForward = true;
		
		if (!start.gameObject.activeSelf) {
			start.gameObject.SetActive(true);
		}
		
		start.PlayForward();
	}

	public void StartPlayReverse()
	{
		if (start == null) {
			return ;
		}
		this.startPlayForward = false;
		
		start.PlayReverse();
		// The flag ensures the finish handler is added only on the first reverse play.
		if (!this.startPlayReverse) {
			this.startPlayReverse = true;
			start.AddOnFinished(this.StartPlayReverseOnFinished);
		}
	}
	
	void StartPlayReverseOnFinished()
	{
		if (this.startPlayForward) {
			return ;
		}
		
		if (start.gameObject.activeSelf) {
			start.gameObject.SetActive(false);
		}
	}

	public void EndPlayForward()
	{
		if (end == null) {
			return;
		}
		this.endPlayReverse = false;
		
		end.PlayForward();
		if (!this.endPlayForward) {
			this.endPlayForward = true;
			end.AddOnFinished(this.EndPlayForwardOnFinished);
		}
	}
	
	public void EndPlayReverse()
	{
		if (end == null) {
			return ;
		}
		this.endPlayReverse = true;
		
		if (!end.gameObject.activeSelf) {
			end.gameObject.SetActive(true);
		}
		
		end.PlayReverse();
	}
	
	void EndPlayForwardOnFinished()
	{
		if(end == null) {
			return ;
		}
		if(this.endPlayReverse) {
			return ;
		}
		
		if (end.gameObject.activeSelf) {
			end.gameObject.SetActive(false);
		}
	}

	#endregion
}
