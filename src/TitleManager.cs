/*
 * Clears the scene cache once, in the first Update after the object starts and again after each
 * Play, since init starts as true and Play sets it again.
 */
using UnityEngine;

public class TitleManager : SceneBase
{
    bool init = true;
    
    public override Scene Scene { get { return global::Scene.Title; } }
    
    public override void Play(System.Action init)
    {
        base.Play(init);
        
        this.init = true;
    }
    
    void Update()
    {
        if (!init) return;
        init = false;
        
        SceneManager.CleanCache();
    }
}
