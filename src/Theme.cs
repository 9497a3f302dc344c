/// <summary>
/// Colour themes with implicit values: Blue 0, Green 1, Red 2.
/// </summary>
public enum Theme
{
  Blue,
  Green,
  Red,
}
