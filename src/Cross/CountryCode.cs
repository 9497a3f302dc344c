namespace Cross
{
/// <summary>
/// Values follow declaration order. Adding a member before US would renumber US.
/// </summary>
public enum CountryCode
{
  JP,     // 0 JP
  US,     // 1 US
  Default, // 2 English (US)
}
}
