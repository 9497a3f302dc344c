/*
 * Runs four pop-up dialogs (check, success, failure, not enough), each a pair of tweens, one that
 * opens it and one that closes it. Opening a dialog stores the caller's callback in the shared
 * result field, and the public button handlers pass their Type to that callback. Closing takes its
 * own callback, which gets Type.End once the closing tween ends and its object is hidden. Only one
 * open callback is held at a time, so opening another dialog replaces it.
 */
using System;
using UnityEngine;

public class StageCreateRegister : MonoBehaviour
{
    public enum Type
    {
        CheckYes,
        CheckNo,
        SuccessOK,
        FailureOK,
        NotEnoughOK,
        End
    }
    
    [Serializable]
    public class Tweener
    {
        [SerializeField]
        UITweener start;
        [SerializeField]
        UITweener end;
        
        public void PlayForwardStart()
        {
            PlayForward(true, null);
        }
        
        public void PlayForwardEnd(Action<Type> result = null)
        {
            PlayForward(false, result);
        }
        
        /// <summary>
        /// Opening plays start with no finish handler; closing plays end and sets its finish
        /// handler to hide the end object and then report Type.End.
        /// </summary>
        void PlayForward(bool open, Action<Type> result)
        {
            var tween = (open ? start : end);
            
            if (tween != null)
            {
                if (!tween.gameObject.activeSelf) tween.gameObject.SetActive(true);
                
                if (!open) tween.SetOnFinished(() =>
                {
                    if (tween != null && tween.gameObject.activeSelf) tween.gameObject.SetActive(false);
                    
                    if (result != null) result(Type.End);
                });
                
                // Reset first so a dialog shown before plays again from its first frame.
                tween.ResetToBeginning();
                tween.PlayForward();
            }
        }
    }
    
    [SerializeField]
    Tweener check;
    [SerializeField]
    Tweener success;
    [SerializeField]
    Tweener failure;
    [SerializeField]
    Tweener notEnough;
    
    [SerializeField]
    UILabel notEnoughLabel;
    
    Action<Type> result;
    
    public void Check(bool open, Action<Type> result = null)
    {
        PlayForward(check, open, result);
    }
    
    public void Success(bool open, Action<Type> result = null)
    {
        PlayForward(success, open, result);
    }
    
    public void Failure(bool open, Action<Type> result = null)
    {
        PlayForward(failure, open, result);
    }
    
    public void NotEnough(bool open, int count, Action<Type> result = null)
    {
        // With no label the not-enough dialog does not open and result is never called.
        if (notEnoughLabel == null) return;
        
        // Swaps the "#1" placeholder in the label's current text; once swapped, later calls find
        // no placeholder and leave the text as it is.
        notEnoughLabel.text = notEnoughLabel.text.Replace("#1", count.ToString());
        
        PlayForward(notEnough, open, result);
    }
    
    void PlayForward(Tweener tweener, bool open, Action<Type> result = null)
    {
        if(tweener == null) return;
        
        // The register object is activated before any dialog tween, because Close deactivates it.
        if (!gameObject.activeSelf) gameObject.SetActive(true);
        
        if (open)
        {
            this.result = result;
            
            tweener.PlayForwardStart();
        }
        else
        {
            tweener.PlayForwardEnd(result);
        }
    }
    
    public void Close()
    {
        if (gameObject.activeSelf) gameObject.SetActive(false);
    }
    
    public void CheckYes()
    {
        // Also ignored when no check dialog is assigned.
        if (result == null || check == null) return;
        
        result(Type.CheckYes);
    }
    
    public void CheckNo()
    {
        if (result == null) return;
        
        result(Type.CheckNo);
    }
    
    public void SuccessOK()
    {
        if (result == null) return;
        
        result(Type.SuccessOK);
    }
    
    public void FailureOK()
    {
        if (result == null) return;
        
        result(Type.FailureOK);
    }
    
    public void NotEnoughOK()
    {
        if (result == null) return;
        
        result(Type.FailureOK);
    }
}
