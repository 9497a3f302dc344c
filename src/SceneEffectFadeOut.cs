/*
 * Fades a sprite from transparent to opaque: Play sets alpha to 0 and arms Execute, which Update
 * runs each frame until it returns true, raising alpha by speedPerFrame and calling Finish once
 * alpha reaches 1.
 */
using System;
using UnityEngine;

public class SceneEffectFadeOut : SceneEffectBase
{
    [SerializeField] private UISprite sprite;
    [SerializeField] private float speedPerFrame;

    private Func<bool> update;

    public override SceneEffect SceneEffect
    {
        get { return global::SceneEffect.FadeOut; }
    }

    protected override void Play()
    {
        // With no sprite or a zero speed the callback runs at once, and Execute just returns true
        // on the next frame without finishing again.
        if (sprite == null || speedPerFrame == 0f)
        {
            Finish();
        }
        else
        {
            sprite.alpha = 0f;
        }
        update = Execute;
    }

    private void Update()
    {
        if (update == null)
        {
            return;
        }
        if (update.Invoke())
        {
            update = null;
        }
    }

    private bool Execute()
    {
        if (sprite == null || speedPerFrame == 0f)
        {
            return true;
        }

        // At 0.25 per frame alpha goes 0.25, 0.5, 0.75, 1, so Finish runs on the fourth frame.
        sprite.alpha += speedPerFrame;
        if (sprite.alpha >= 1f)
        {
            sprite.alpha = 1f;
            Finish();
            return true;
        }
        return false;
    }
}
