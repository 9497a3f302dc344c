/*
 * Enumerates ad placements; numbering starts at 1, so 0 matches none.
 */
namespace Cross
{
    public enum AdType
    {
        InitInterstitical = 1,
        ExitDialog,
        ResultIconLeft,
        ResultIconCenter,
        ResultIconRight,
        ResultInterstitical,
    }
}
