/*
 * Keeps at most one RadioButton of its list checked. Set points every button's ClickEvent here,
 * unchecks them all and selects the given index. A click finds the button's position, selects it
 * through Index and reports the resulting Index to ClickEvent. Entries that became null are
 * dropped as they are met, which shifts later positions down.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
//--------------------------------
// ラジオボタンのマネージャークラス
//--------------------------------
public class RadioButtonManager : MonoBehaviour
{
    [SerializeField]
    List<RadioButton> radioButtonList;
    Action<int> clickEvent;

    public Action<int> ClickEvent
    {
        get
        {
            return clickEvent;
        }
        // Assigning adds to the handlers rather than replacing them; removing the value first
        // stops a handler assigned again from running twice.
        set
        {
            if (clickEvent == null)
            {
                clickEvent = value;
            }
            else
            {
                clickEvent -= value;
                clickEvent += value;
            }
        }
    }

    int index = -1;
    public int Index
    {
        get
        {
            return index;
        }
        set
        {
            // Values outside the list are ignored without clearing the current selection.
            if (radioButtonList == null || radioButtonList.Count <= value || value < 0)
            {
                return;
            }

            // The loop walks backwards so RemoveAt does not skip the entry that slides into the
            // removed slot.
            for (int i = radioButtonList.Count - 1; i >= 0; i--)
            {
                if (radioButtonList[i] == null) {
                    radioButtonList.RemoveAt(i);
                }
                else if (radioButtonList[i].Status)
                {
                    radioButtonList[i].Off();
                }
            }
            
            
            // Checked again, as removing destroyed buttons may have shortened the list.
            if (radioButtonList == null || radioButtonList.Count <= value)
            {
                return;
            }
            // value counts positions after the removal.
            radioButtonList[value].On();
            index = value;
        }
    }

    public void Set(int index)
    {
        if (radioButtonList != null && radioButtonList.Count > 0)
        {
            for (int i = radioButtonList.Count - 1; i >= 0; i--)
            {
                if (radioButtonList[i] == null) {
                    radioButtonList.RemoveAt(i);
                }
                else
                {
                    radioButtonList[i].ClickEvent = OnClick;
                    if (radioButtonList[i].Status)
                    {
                        radioButtonList[i].Off();
                    }
                }
            }
        }
        // An index of -1 leaves every button off and Index unchanged.
        Index = index;
    }

    private void OnClick(RadioButton radioButton)
    {
        if (radioButton == null)
        {
            return;
        }
        for (int i = 0, max = radioButtonList.Count; i < max; i++)
        {
            if (radioButtonList[i] == null) {
                continue;
            }
            if (radioButtonList[i] == radioButton)
            {
                Index = i;
                break;
            }
        }
        // When the clicked button is not in the list, the previous Index is reported.
        if (ClickEvent != null)
        {
            ClickEvent(Index);
        }
    }
}
