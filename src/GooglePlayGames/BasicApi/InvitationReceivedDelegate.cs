using System;
using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi
{
  /// <summary>
  /// Delegate called when an invitation is received.
  /// </summary>
  /// <param name="invitation">Invitation.</param>
  /// <param name="shouldAutoAccept">If set to <c>true</c>, you should
  /// auto-accept this invitation and not show it in the UI, since the
  /// player already accepted it outside the game. Otherwise, if set to
  /// <c>false</c>, you can show it in the UI and wait for the player
  /// to respond before you accept.</param>
  public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);
}
