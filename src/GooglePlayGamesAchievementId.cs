using Cross;

/// <summary>
/// Values repeat, so equal-valued members compare equal. Only their labels differ.
/// </summary>
public enum GooglePlayGamesAchievementId
{
  [EnumLabel("ACHIEVEMENT_ID_LOCAL_STAGE_CLEAR_50")] LocalStageClear50 = 50,
  [EnumLabel("ACHIEVEMENT_ID_LOCAL_STAGE_CLEAR_100")] LocalStageClear100 = 100,
  [EnumLabel("ACHIEVEMENT_ID_USER_STAGE_CLEAR_50")] UserStageClear50 = 50,
  [EnumLabel("ACHIEVEMENT_ID_USER_STAGE_CLEAR_100")] UserStageClear100 = 100,
  [EnumLabel("ACHIEVEMENT_ID_STAGE_CREATE")] StageCreate = 1,
}
