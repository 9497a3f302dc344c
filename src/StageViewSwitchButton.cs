/*
 * Public/private switch for the stage viewer. SetOn and SetOff snap the matching tween's object to
 * its end position and set status without animating, to show a known state. OnAsync and OffAsync,
 * reached through the base SwitchButton, set status and play the matching tween from its start.
 */
using UnityEngine;

public class StageViewSwitchButton : SwitchButton
{
    [SerializeField]
    TweenPosition onTweener;
    [SerializeField]
    TweenPosition offTweener;
    
    protected override void OnAsync()
    {
        base.OnAsync();
        
        status = true;
        Tween();
    }
    
    protected override void OffAsync()
    {
        base.OffAsync();
        
        status = false;
        Tween();
    }
    
    public void SetOn()
    {
        // With no on tween, status is left unchanged as well.
        if (onTweener == null) return;
        
        onTweener.transform.localPosition = onTweener.to;
        
        status = true;
    }
    
    public void SetOff()
    {
        if (offTweener == null) return;
        
        offTweener.transform.localPosition = offTweener.to;
        
        status = false;
    }
    
    void Tween()
    {
        // Status has already been set by OnAsync or OffAsync, so the tween matching the new state
        // runs.
        if (Status) PlayForward(onTweener);
        else PlayForward(offTweener);
    }
    
    void PlayForward(UITweener tweener)
    {
        if (tweener != null)
        {
            // The object is activated first so the tween can run after being reset.
            if (!tweener.gameObject.activeSelf) tweener.gameObject.SetActive(true);
            
            tweener.ResetToBeginning();
            tweener.PlayForward();
        }
    }
}
