using UnityEngine;

namespace Cross.Android.Ad
{
	/// <summary>
	/// Shows one icon ad from one of four networks over the target object and removes it on Close.
	/// Open maps its integer to a network (1 Aster, 2 DirectTap, 3 Nend, 4 GameFeat), asks that
	/// network's manager to create the icon with the target and camera, and keeps the returned id.
	/// Close uses that id to destroy the icon and then clears it.
	/// </summary>
	public class IconController : AdController
	{
		public enum Ad
		{
			None,
			Aster,
			DirectTap,
			Nend,
			GameFeat,
		}
		

		protected Ad ad = Ad.None;
		/// <summary>
		/// An empty id means no live icon, which happens when creation failed or a manager is
		/// missing. In that case Close does nothing.
		/// </summary>
		protected string id = string.Empty;
		
		void OnValidate ()
		{
			// Defaults the target to this GameObject when none is assigned in the inspector.
			if (target == null) {
				target = this.gameObject;
			}
		}

		protected override void Open (int ad)
		{
			this.ad = (Ad)ad;
			
			id = Create (this.ad);
		}
		
		public override void Close ()
		{
			if (ad == Ad.None) {
				return;
			}
			if (string.IsNullOrEmpty (id) == true) {
				return;
			}
			Destroy (ad, id);
			
			id = string.Empty;
		}
		
		/// <summary>
		/// Icons are created only when Open is called, so this preload step is empty.
		/// </summary>
		protected override void Create (int ad)
		{
		}
		
		/// <param name="ad">Ad type</param>
		/// <returns>Returns a unique identifier generated for each ad.<br />
		/// This value can be destroyed by using the Destroy method.</returns>
		private string Create (Ad ad)
		{
			switch (ad) {
				case Ad.Aster:
					return CreateAster ();
				case Ad.DirectTap:
					return CreateDirectTap ();
				case Ad.Nend:
					return CreateNend ();
				case Ad.GameFeat:
					return CreateGameFeat ();
			}
			// Unknown values and None produce an empty id.
			return string.Empty;
		}
		
		string CreateAster ()
		{
			if (AsterIconManager.Exist == false) {
				return string.Empty;
			}
			return AsterIconManager.Instance.Create (target, camera);
		}
		
		string CreateDirectTap ()
		{
			if (DirectTapIconManager.Exist == false) {
				return string.Empty;
			}
			return DirectTapIconManager.Instance.Create (target, camera);
		}
		
		string CreateNend ()
		{
			if (NendIconManager.Exist == false) {
				return string.Empty;
			}
			return NendIconManager.Instance.Create (target, camera);
		}
		
		string CreateGameFeat ()
		{
			if (GameFeatIconManager.Exist == false) {
				return string.Empty;
			}
			return GameFeatIconManager.Instance.Create (target, camera);
		}
		
		private void Destroy (Ad ad, string id)
		{
			switch (ad) {
				case Ad.Aster:
					DestroyAster (id);
					break;
				case Ad.DirectTap:
					DestroyDirectTap (id);
					break;
				case Ad.Nend:
					DestroyNend (id);
					break;
				case Ad.GameFeat:
					DestroyGameFeat (id);
					break;
			}
		}
		
		void DestroyAster (string id)
		{
			if (AsterIconManager.Exist == false) {
				return;
			}
			AsterIconManager.Instance.Destroy (id);
		}
		
		void DestroyDirectTap (string id)
		{
			if (DirectTapIconManager.Exist == false) {
				return;
			}
			DirectTapIconManager.Instance.Destroy (id);
		}
		
		void DestroyNend (string id)
		{
			if (NendIconManager.Exist == false) {
				return;
			}
			NendIconManager.Instance.Destroy (id);
		}
		
		void DestroyGameFeat (string id)
		{
			if (GameFeatIconManager.Exist == false) {
				return;
			}
			GameFeatIconManager.Instance.Destroy (id);
		}
	}
}
