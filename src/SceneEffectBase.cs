/*
 * Base for scene transition effects: the public Play stores the finish callback and starts the
 * subclass effect, which calls Finish when it completes.
 */
using System;
using UnityEngine;

public abstract class SceneEffectBase : MonoBehaviour
{
    private Action finish;

    public abstract SceneEffect SceneEffect { get; }

    public void Play(Action finish)
    {
        this.finish = finish;
        
        Play();
    }

    protected abstract void Play();

    protected void Finish()
    {
        if (finish != null)
        {
            finish.Invoke();
        }
    }
}
