/// <summary>
/// Transition effects with implicit values, 0 for None to 4 for FadeOut.
/// </summary>
public enum SceneEffect
{
  None,
  InitIn,
  InitOut,
  FadeIn,
  FadeOut,
}
