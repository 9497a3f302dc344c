namespace Cross
{
/// <summary>
/// None is -1 and ExitDialog is 1. Later members count up to 5, so 0 names no member.
/// </summary>
public enum AdSetting
{
  /// <summary>
  /// 広告を表示しない
  /// </summary>
  None = -1,
  /// <summary>
  /// 終了ダイアログ広告IPhone
  /// </summary>
  ExitDialog = 1,
  /// <summary>
  /// リザルト下左広告
  /// </summary>
  ResultIconLeft,
  /// <summary>
  /// リザルト下中広告
  /// </summary>
  ResultIconCenter,
  /// <summary>
  /// リザルト下右広告
  /// </summary>
  ResultIconRight,
  /// <summary>
  /// リザルト挿入広告
  /// </summary>
  ResultInterstitical,
}
}
