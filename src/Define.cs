using UnityEngine;

/// <summary>
/// Shared sprite name prefixes and grid size limits.
/// </summary>
public class Define : MonoBehaviour
{
    // スプライト 白
    public const string WhiteSpriteName = "white";

    // スプライト チュートリアルの画像
    public const string TutorialSpriteBaseName = "bg_tutorial_";

    // スプライト アイコン
    public const string IconSpriteBaceName = "user_icon_";

    // スプライト お気に入り
    public const string FavoriteSpriteBaceName = "favorite_";

    // スプライト チェック
    public const string CheckSpriteBaceName = "check_";

    // スプライト 点
    public const string BasePointSpriteBaceName = "g_point_";

    // スプライト スタート 点
    public const string StartPointSpriteBaceName = "g_point_start_";

    // スプライト 現在 点
    public const string CurrentPointSpriteBaceName = "g_point_now_";

    // スプライト 線
    public const string LineSpriteBaceName = "g_line_";

    // グリッド数最小
    public const int GridMin = 3;

    // グリッド数最大
    public const int GridMax = 5;
}
