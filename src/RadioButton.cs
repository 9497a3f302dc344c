/*
 * One option of a group: it is checked when its check sprite is active, and On and Off switch that
 * sprite. Clicks are passed to ClickEvent, which RadioButtonManager points at itself.
 */
using System;
using UnityEngine;

//--------------------------------
// ラジオボタンの構成物
//--------------------------------
public class RadioButton : MonoBehaviour
{
    [SerializeField] UISprite check;

	public Action<RadioButton> ClickEvent = null;

    public bool Status
    {
        get
        {
            // Without a check sprite, the button reads as unchecked.
            if (check == null)
            {
                return false;
            }
            return check.gameObject.activeSelf;
        }
    }

    public void On()
    {
        if (check != null && !check.gameObject.activeSelf)
        {
            check.gameObject.SetActive(true);
        }
    }
    public void Off()
    {
        if (check != null && check.gameObject.activeSelf)
        {
            check.gameObject.SetActive(false);
        }
    }

    private void OnClick()
    {
        if (ClickEvent != null)
        {
            ClickEvent(this);
        }
    }
}
