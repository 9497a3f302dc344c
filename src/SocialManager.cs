/*
 * Fills numbered markers in the share texts of the LINE, Facebook and tweet buttons. ReplaceText
 * puts argument i in place of every "#" followed by i in both the jpText and usText of each
 * assigned button, rewriting those fields in place.
 */
using UnityEngine;

public class SocialManager : MonoBehaviour
{
    [SerializeField] private LineSendMessageButtonCustom lineButton;
    [SerializeField] private FacebookFeedButtonCustom facebookButton;
    [SerializeField] private TweetButtonCustom tweetButton;

    public void ReplaceText(params string[] replace)
    {
        // No arguments leaves every text untouched.
        if (replace == null || replace.Length <= 0)
        {
            return;
        }

        // Example: ReplaceText("red", "blue") on "#0 and #1" first turns #1 into blue and then #0
        // into red, giving "red and blue".
        for (int i = replace.Length - 1; i >= 0; i--)
        {
            // Markers are replaced in descending order, so "#10" is replaced before "#1" could
            // match its start.
            string word = "#" + i;
            // A null argument removes its marker rather than failing.
            string rep = replace[i] == null ? string.Empty : replace[i];

            if (lineButton != null)
            {
                if (!string.IsNullOrEmpty(lineButton.jpText))
                {
                    // The field is rewritten in place, so a replaced marker is gone for good and a
                    // later call changes only markers still left.
                    lineButton.jpText = lineButton.jpText.Replace(word, rep);
                }
                if (!string.IsNullOrEmpty(lineButton.usText))
                {
                    lineButton.usText = lineButton.usText.Replace(word, rep);
                }
            }

            if (facebookButton != null)
            {
                if (!string.IsNullOrEmpty(facebookButton.jpText))
                {
                    facebookButton.jpText = facebookButton.jpText.Replace(word, rep);
                }
                if (!string.IsNullOrEmpty(facebookButton.usText))
                {
                    facebookButton.usText = facebookButton.usText.Replace(word, rep);
                }
            }

            if (tweetButton != null)
            {
                if (!string.IsNullOrEmpty(tweetButton.jpText))
                {
                    tweetButton.jpText = tweetButton.jpText.Replace(word, rep);
                }
                if (!string.IsNullOrEmpty(tweetButton.usText))
                {
                    tweetButton.usText = tweetButton.usText.Replace(word, rep);
                }
            }
        }
    }
}
