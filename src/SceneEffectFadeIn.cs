/*
 * Fades a sprite from opaque to transparent: Play sets alpha to 1 and arms Execute, which Update
 * runs each frame until it returns true, lowering alpha by speedPerFrame and calling Finish once
 * alpha reaches 0.
 */
using System;
using UnityEngine;

public class SceneEffectFadeIn : SceneEffectBase
{
    [SerializeField] private UISprite sprite;
    [SerializeField] private float speedPerFrame;

    private Func<bool> update;

    public override SceneEffect SceneEffect
    {
        get { return global::SceneEffect.FadeIn; }
    }

    protected override void Play()
    {
        // With no sprite or a zero speed there is nothing to animate, so the callback runs at
        // once, and Execute just returns true on the next frame without finishing again.
        if (sprite == null || speedPerFrame == 0f)
        {
            Finish();
        }
        else
        {
            sprite.alpha = 1f;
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

        // At 0.1 per frame the fade takes about ten frames, and the clamp below keeps any
        // overshoot from leaving alpha negative.
        sprite.alpha -= speedPerFrame;
        if (sprite.alpha <= 0f)
        {
            sprite.alpha = 0f;
            Finish();
            return true;
        }
        return false;
    }
}
