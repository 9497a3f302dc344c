/// <summary>
/// Numbered from 1, so the default value 0 names no member.
/// </summary>
public enum SearchCategory
{
  Rating = 1,
  New = 2,
  Play = 3,
  Difficulty = 4,
  Favorites = 5,
}
