/// <summary>
/// Two sound kinds: BGM is 0 and SE is 1.
/// </summary>
public enum SoundType
{
  BGM,
  SE,
}
