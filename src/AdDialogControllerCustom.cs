/*
 * Extends the ad dialog so the positive answer quits the application, and the neutral answer opens
 * Status.string01 as a URL when Status exists and string01 is non-empty; the negative answer keeps
 * the base behaviour.
 */
using UnityEngine;
using Cross.Android.Ad;

public class AdDialogControllerCustom : AdDialogController
{
    protected override void Positive(string value)
    {
        base.Positive(value);
        Application.Quit();
    }

    protected override void Neutral(string value)
    {
        base.Neutral(value);
        if ((Status != null) && (string.IsNullOrEmpty(Status.string01) == false))
        {
            Application.OpenURL(Status.string01);
        }
    }

    protected override void Negative(string value)
    {
        base.Negative(value);
    }
}
