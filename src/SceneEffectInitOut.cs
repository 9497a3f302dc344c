/// <summary>
/// InitOut transition effect that completes at once, with no animation.
/// </summary>
public class SceneEffectInitOut : SceneEffectBase
{
    public override SceneEffect SceneEffect
    {
        get { return global::SceneEffect.InitOut; }
    }

    protected override void Play()
    {
        Finish();
    }
}
