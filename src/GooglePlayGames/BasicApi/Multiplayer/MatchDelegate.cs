namespace GooglePlayGames.BasicApi.Multiplayer
{
  /// <summary>
  /// Delegate invoked when a match event occurs. If shouldAutoLaunch is true, the game should
  /// automatically enter the turn-based match UI when the notification appears.
  /// </summary>
  /// <param name="match">Match data.</param>
  /// <param name="shouldAutoLaunch">If set to <c>true</c> should automatically launch the match
  /// UI. This should
  /// only be done if the match event is for the player's turn or if there is a new invitation
  /// from another player.
  /// </param>
  public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
