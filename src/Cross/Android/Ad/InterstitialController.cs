/*
 * Adapts interstitials to the AdController base. Open casts the int id to InterstitialManager.Ad
 * and shows it, while Create and Close do nothing.
 */
namespace Cross.Android.Ad
{
    public class InterstitialController : AdController
    {
        public InterstitialController()
            : base()
        {
        }

        protected override void Open(int ad)
        {
            InterstitialManager.Show((InterstitialManager.Ad)ad);
        }

        protected override void Create(int ad)
        {
        }

        public override void Close()
        {
        }
    }
}
