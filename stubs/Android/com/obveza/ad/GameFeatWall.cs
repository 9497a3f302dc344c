// Stands in for the Java class com.obveza.ad.GameFeatWall on the phone: the legacy
// Cross.Android.Ad.GameFeatWallManager's ad wall. It prints create (its settings joined by "_")
// and show (AdNetwork's).
namespace com.obveza.ad {
	public class GameFeatWall : AdNetwork {
		public void create(string @params) {
			Print("create \"" + @params + "\"");
		}
	}
}
