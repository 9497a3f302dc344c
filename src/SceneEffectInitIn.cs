/*
 * Reports itself as the InitIn effect and fades a sprite from opaque to transparent, lowering
 * alpha by speedPerFrame each frame from Update and calling Finish when it reaches 0.
 */
using System;
using UnityEngine;

public class SceneEffectInitIn : SceneEffectBase
{
    [SerializeField] private UISprite sprite;
    [SerializeField] private float speedPerFrame;

    private Func<bool> update;

    public override SceneEffect SceneEffect
    {
        get { return global::SceneEffect.InitIn; }
    }

    protected override void Play()
    {
        // With no sprite or a zero speed the callback runs at once, and Execute returns true on
        // the next frame without finishing again.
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

        sprite.alpha -= speedPerFrame;
        // The clamp to 0 keeps an overshooting step from leaving alpha negative.
        if (sprite.alpha <= 0f)
        {
            sprite.alpha = 0f;
            Finish();
            return true;
        }
        return false;
    }
}
