/*
 * Tweet button whose text is chosen at click time: Set picks jpText when Utility.Japanese is true
 * and usText otherwise.
 */
using UnityEngine;

[ExecuteInEditMode]
public class TweetButtonCustom : Cross.Android.TweetButton
{
    public string jpText = string.Empty;
    public string usText = string.Empty;

    protected override void Set()
    {
        if (Utility.Japanese)
        {
            text = jpText;
        }
        else
        {
            text = usText;
        }
    }

    /// <summary>
    /// Posts through TwitterService with the device id and this button's type.
    /// </summary>
    private void Result(string param)
    {
        Cross.TwitterService.Tweet(Utility.DeviceId, type, null, null, null);
    }

    protected override void OnClick()
    {
        // Setting the text first means the click uses the latest jpText or usText.
        Set();
        base.OnClick();
    }
}
