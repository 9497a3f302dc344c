using System;
using UnityEngine;

public class StageViewManager : StageBace
{
    /// <summary>
    /// Set by the caller before the scene opens and cleared in OnDisable, so each visit needs the
    /// stage set again.
    /// </summary>
    public static Stage Stage { get; set; }
    
    public StageViewSwitchButton switchButton;
    
    public override Scene Scene { get { return global::Scene.StageView; } }
    
    void OnEnable()
    {
        if (Stage == null)
        {
            // With no stage to show, control returns to the previous scene.
            SceneManager.ChangeScene(SceneCache.CurrentDelete, null, null, SceneEffect.FadeOut, SceneEffect.FadeIn, Scene.Produce);
        }
        else
        {
            Set(Mode.View, Stage);
            
            if (Stage.PublicStatus) switchButton.SetOn();
            else switchButton.SetOff();
            
            switchButton.SetOnClickEventAsync(OnClickEventAsync);
        }
    }
    
    void OnClickEventAsync(bool status, Action on, Action off)
    {
        // Puts the switch back to the state it showed before the click.
        Action revert = () =>
        {
            if (status) switchButton.SetOff();
            else switchButton.SetOn();
        };
        
        // Stages with no server index (0 or less) cannot be switched public or private; the switch
        // goes back, as it does when the update fails.
        if (Stage == null || Stage.Index <= 0)
        {
            revert();
            return;
        }
        
        Loading.On(false, false);
        
        Service.UpdateStagePublicState(Stage.Index, status, result =>
        {
            Loading.Off();
            
            if (result == null)
            {
                revert();
                return;
            }
            
            // The switch follows the state the server reports, not the one requested.
            if (result.PublicStatus) on();
            else off();
        });
    }
    
    void OnDisable()
    {
        Stage = null;
    }
}
