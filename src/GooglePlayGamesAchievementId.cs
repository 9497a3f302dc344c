using Cross;

/// <summary>
/// Each member has its own value, as the label is looked up by value.
/// </summary>
public enum GooglePlayGamesAchievementId
{
  [EnumLabel("ACHIEVEMENT_ID_LOCAL_STAGE_CLEAR_50")] LocalStageClear50 = 50,
  [EnumLabel("ACHIEVEMENT_ID_LOCAL_STAGE_CLEAR_100")] LocalStageClear100 = 100,
  [EnumLabel("ACHIEVEMENT_ID_USER_STAGE_CLEAR_50")] UserStageClear50 = 1050,
  [EnumLabel("ACHIEVEMENT_ID_USER_STAGE_CLEAR_100")] UserStageClear100 = 1100,
  [EnumLabel("ACHIEVEMENT_ID_STAGE_CREATE")] StageCreate = 1,
}
