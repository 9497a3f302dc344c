/*
 * Button for one default stage: Set stores the number and shows it on the label, and OnClick logs
 * an analytics event, selects that stage and fades into the Stage scene.
 */
using UnityEngine;

public class DefaultStageButton : MonoBehaviour
{
	[SerializeField]
	  private UILabel label;
  private int stage;

  public void OnClick()
  {
    string analyticsScreenName = "DefaultStageSelect";
    Cross.Android.Analytics.AnalyticsManager.TrackEvent(analyticsScreenName, "Click", analyticsScreenName + "_" + stage, 1);
    StageManager.SelectStage(StageManager.StageType.Default, stage);
    SceneManager.ChangeScene(SceneCache.None, null, null, SceneEffect.FadeOut, SceneEffect.FadeIn, new Scene[] { Scene.Stage });
  }

  public void Set(int stage)
  {
    this.stage = stage;
    // A button with no label hides itself.
    if (label == null)
    {
      if (gameObject.activeSelf)
      {
        gameObject.SetActive(false);
      }
    }
    else
    {
      label.text = stage.ToString();
    }
  }
}
