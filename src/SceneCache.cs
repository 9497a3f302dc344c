/// <summary>
/// Scene cache actions with implicit values from 0 for None to 6 for AllGameObjectDelete.
/// </summary>
public enum SceneCache
{
  None,
  CurrentDelete,      // カレントのSceneの情報を削除
  CurrentHistoryDelete,   // カレントのSceneの情報を削除(履歴は消さない)
  CurrentGameObjectDelete,
  AllDelete,
  AllHistoryDelete,     // 履歴情報を削除
  AllGameObjectDelete   // GameObjectをすべて削除．呼び出し直後でも記憶されているSceneにとんだら戻ってくる
}
