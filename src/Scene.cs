/// <summary>
/// Scene names with implicit values, 0 for Title through 7 for Search.
/// </summary>
public enum Scene
{
  Title,
  DefaultStage,
  UserStage,
  Produce,
  Stage,
  StageCreate,
  StageView,
  Search,
}
