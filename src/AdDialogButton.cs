/*
 * Opens an ad dialog when the Android button fires. Destroyed or unset entries are pruned from the
 * serialized list first, then only the first remaining controller is opened.
 */
using UnityEngine;
using Cross.Android.Ad;
using System.Collections.Generic;

public class AdDialogButton : Cross.Android.AndroidButton
{
    #region fields

    [SerializeField]
    private List<AdDialogController> adDialogController = null;

    #endregion

    protected override void Execute()
    {
        if ((adDialogController == null) || (adDialogController.Count <= 0))
        {
            return;
        }

        // Runs backwards so that RemoveAt does not shift entries that have not been checked yet.
        for (int i = adDialogController.Count - 1; i >= 0; i--)
        {
            if (adDialogController[i] == null)
            {
                adDialogController.RemoveAt(i);
            }
        }

        for (int i = 0, iMax = adDialogController.Count; i < iMax; i++)
        {
            if (adDialogController[i] == null)
            {
                continue;
            }

            adDialogController[i].Open();
            break;
        }
    }
}
