/// <summary>
/// Sound names with implicit values, 0 for bgm to 3 for hit.
/// </summary>
public enum Sound
{
  bgm,
  button,
  clear,
  hit,
}
