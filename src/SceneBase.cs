/*
 * Base for scene roots: each registers itself with SceneManager on Start, and by default Play and
 * Finish run their callback at once, unless a subclass overrides them to run it later.
 */
using System;
using UnityEngine;

public abstract class SceneBase : MonoBehaviour
{
    public abstract Scene Scene { get; }

    public virtual void Play(Action init)
    {
        if (init != null)
        {
            init();
        }
    }

    public virtual void Finish(Action finish)
    {
        if (finish != null)
        {
            finish();
        }
    }

    protected virtual void Start()
    {
        SceneManager.RegisterSceneGameObject(this);
    }
}
