/*
 * One star of a rating row. On and Off make the sprite visible and switch it between the on and
 * off sprite names. A click lights the star and reports its configured index through OnClickEvent.
 */
using UnityEngine;
using System;

public class Rate : MonoBehaviour {
    #region Serializeフィールド

    [SerializeField()]
    private int     index;
    [SerializeField()]
    private UISprite sprite;

    #endregion

    #region プロパティ

    /// <summary>
    /// The handler can only be set from outside; RateManager assigns it, and clicks are ignored
    /// until it is set.
    /// </summary>
    public Action<int> OnClickEvent{
        private get;
        set;
    }

    #endregion

    #region メソッド

    public void On()
    {
        if(sprite == null)
        {
            return;
        }

        if(!sprite.gameObject.activeSelf)
        {
            sprite.gameObject.SetActive(true);
        }
        sprite.spriteName = "rate_on";
    }

    public void Off()
    {
        if(sprite == null)
        {
            return;
        }
        
        // Both states keep the sprite visible; only its sprite name differs.
        if(!sprite.gameObject.activeSelf)
        {
            sprite.gameObject.SetActive(true);
        }
        sprite.spriteName = "rate_off";
        
    }

    #endregion

    #region イベント

    private void OnClick()
    {
        if(OnClickEvent == null)
        {
            return;
        }

        // The star lights itself before the handler runs, and the handler may then redraw the
        // whole row.
        On();
        OnClickEvent.Invoke(index);
    }

    #endregion
}
