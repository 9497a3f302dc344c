/*
 * Runs a settings panel. Open shows the panel, loads the current mute, theme and notification
 * values into three radio groups, connects their click handlers and plays the tweens forward
 * behind a front filter. Close raises the filter and plays the same tweens in reverse. The count
 * field is shared by both paths: each tween's finish callback lowers it, and at zero the filter is
 * hidden after opening or the panel is deactivated after closing.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// セッティングの管理クラス
/// </summary>
public class SettingManager : Cross.Android.AndroidButton
{
    /// <summary>
    /// 連続して動くTweenAnimationたち
    /// </summary>
    [SerializeField]
    List<UITweener> tweener;

    /// <summary>
    /// 前面フィルター
    /// </summary>
    [SerializeField]
    GameObject frontFilter;

    /// <summary>
    /// サウンド設定
    /// </summary>
    [SerializeField]
    RadioButtonManager sound;

    /// <summary>
    /// 色設定
    /// </summary>
    [SerializeField]
    RadioButtonManager color;

    /// <summary>
    /// 通知設定
    /// </summary>
    [SerializeField]
    RadioButtonManager notification;

    /// <summary>
    /// 待つカウント
    /// </summary>
    int count;
    
    public SettingManager()
    {
    }
    
    /// <summary>
    /// 実行
    /// </summary>
    protected override void Execute()
    {
        // The base button's action closes the panel with the reverse animation.
        Close();
    }
    
    /// <summary>
    /// 開く
    /// </summary>
    public void Open()
    {
        if(!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
        
        if(sound != null)
        {
            sound.ClickEvent = OnClickSound;
            // Index 0 means muted and 1 means sound on, the same mapping OnClickSound reads back;
            // for example, Mute true selects 0.
            sound.Set((SoundManager.Mute == true) ? 0: 1);
        }
        if(color != null)
        {
            color.ClickEvent = OnClickColor;
            // The Theme value is used directly as the radio index and OnClickColor casts it back,
            // so the enum order must match the button order.
            color.Set((int)Global.Theme);
        }
        if(notification != null)
        {
            notification.ClickEvent = OnClickNotification;
            // This mapping is the opposite of the sound group: index 1 means notifications are on.
            notification.Set((Cross.Android.Notification.Use == true) ? 1 : 0);
        }

        if(frontFilter != null && !frontFilter.gameObject.activeSelf)
        {
            // The filter stays up while the tweens play, and OnFinishedOpen hides it.
            frontFilter.gameObject.SetActive(true);
        }

        // アニメーションを開始する
        if(tweener != null && tweener.Count > 0)
        {
            // The number of finish callbacks to wait for; with three tweens, the third
            // OnFinishedOpen call brings it to 0.
            count = tweener.Count;
            for (int i = 0, max = tweener.Count; i < max; i++)
            {
                if(tweener[i] == null) continue;

                // The callback is set on every open, so the same tweens report to the opening
                // handler rather than the closing one.
                tweener[i].SetOnFinished(OnFinishedOpen);
                tweener[i].PlayForward();
            }
        }
    }
    
    /// <summary>
    /// 全てのアニメーションが終わった後に呼ばれる
    /// </summary>
    public void OnFinishedOpen()
    {
        // 全て終わったかを確認する
        count--;
        if(count <= 0)
        {
            if(frontFilter != null && frontFilter.gameObject.activeSelf)
            {
                frontFilter.gameObject.SetActive(false);
            }
        }
    }
    
    /// <summary>
    /// 閉じる
    /// </summary>
    public void Close()
    {
        if(frontFilter != null && !frontFilter.gameObject.activeSelf)
        {
            frontFilter.gameObject.SetActive(true);
        }

        // アニメーションを開始する
        if(tweener != null && tweener.Count > 0)
        {
            count = tweener.Count;
            for (int i = 0, max = tweener.Count; i < max; i++)
            {
                if(tweener[i] == null) continue;
                
                tweener[i].SetOnFinished(OnFinishedClose);
                // Reverse play runs the opening animation back toward its start state.
                tweener[i].PlayReverse();
            }
        }
    }
    
    /// <summary>
    /// 全てのアニメーションが終わった後に呼ばれる
    /// </summary>
    public void OnFinishedClose()
    {
        // 全て終わったかを確認する
        count--;
        if(count <= 0)
        {
            if(gameObject.activeSelf)
            {
                // The panel is deactivated only once the count reaches zero, so the closing
                // animation stays visible until then.
                gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// サウンド操作クリック
    /// </summary>
    /// <param name="index">インデックス</param>
    void OnClickSound(int index)
    {
        SoundManager.Mute = (index == 0);
    }

    /// <summary>
    /// カラー操作クリック
    /// </summary>
    /// <param name="index">インデックス</param>
    void OnClickColor(int index)
    {
        Global.Theme = (Theme)index;
    }

    /// <summary>
    /// 通知操作クリック
    /// </summary>
    /// <param name="index">インデックス</param>
    void OnClickNotification(int index)
    {
        Cross.Android.Notification.Use = (index == 1);
    }       
}
