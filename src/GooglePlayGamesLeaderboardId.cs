/*
 * Single leaderboard member, value 0, carrying its string label through EnumLabel.
 */
using Cross;

public enum GooglePlayGamesLeaderboardId
{
  [EnumLabel("LEADERBOARD_ID_USER_STAGE_CLEAR")] UserStageClear = 0,
}
