// Stands in for what the phone's icon ad classes (com.obveza.ad.NendIcon, AsterIcon, GameFeatIcon,
// DirectTapIcon) share beyond AdNetwork: they stay on screen once shown, and take the legacy icon
// managers' calls (Cross.Android.Ad.IconBase: create, destroy, allDestroy), which they print.
namespace com.obveza.ad {
	public abstract class IconNetwork : AdNetwork {
		protected override bool StaysShown {
			get { return true; }
		}

		/// <summary>
		/// An icon placed at left, top, right, bottom on screen under the id the game chose;
		/// @params are the network's settings joined by "_".
		/// </summary>
		public void create(string id, int left, int top, int right, int bottom, string @params) {
			Print("create (" + left + ", " + top + ", " + right + ", " + bottom + ") \"" + @params + "\"");
		}

		public void destroy(string id) {
			Print("destroy");
		}

		public void allDestroy() {
			Print("allDestroy");
		}
	}
}
