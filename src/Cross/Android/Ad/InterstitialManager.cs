/*
 * Dispatches interstitial load and show requests to the AdMob or GameFeat singleton chosen by an
 * Ad value. The parameterless Create loads each ad listed on the instance, in order. The create
 * flag is shared between Create and Show. When a provider singleton is missing, the request is
 * silently skipped.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Cross.Android.Ad
{
    public class InterstitialManager : Singleton<InterstitialManager>
    {
        public enum Ad
        {
            None,
            AdMob,
            GameFeat,
        }

        /// <summary>
        /// Read only by the parameterless Create; a null or empty list makes that call do nothing.
        /// </summary>
        public List<Ad> ad;

        /// <summary>
        /// Set by every Create call and cleared by every Show that finds an instance.
        /// </summary>
        private bool create = false;

        public static void Create()
        {
            if (Instance == null || Instance.ad == null || Instance.ad.Count <= 0)
            {
                return;
            }

            for (int i = 0, iMax = Instance.ad.Count; i < iMax; i++)
            {
                // Each call sets the create flag, so a later Show of any type skips its own load.
                Create(Instance.ad[i]);
            }
        }

        public static void Create(Ad ad)
        {
            Create(ad, null, null);
        }

        public static void Create(Ad ad, System.Action adLoadedEvent, System.Action adFailedToLoadEvent)
        {
            // Set even for Ad.None and even when the provider singleton is absent, so a following
            // Show will not try to load.
            if (Instance != null)
            {
                Instance.create = true;
            }

            switch (ad)
            {
                // None has no provider, so both callbacks run at once: loaded first, then
                // failed-to-load.
                case Ad.None:
                {
                    if (adLoadedEvent != null)
                    {
                        adLoadedEvent();
                    }

                    if (adFailedToLoadEvent != null)
                    {
                        adFailedToLoadEvent();
                    }

                    break;
                }

                case Ad.AdMob:
                {
                    if (AdMobInterstitialManager.Instance != null)
                    {
                        AdMobInterstitialManager.Instance.Create(adLoadedEvent, adFailedToLoadEvent);
                    }
                    break;
                }

                case Ad.GameFeat:
                {
                    if (GameFeatWallManager.Instance != null)
                    {
                        GameFeatWallManager.Instance.Create(adLoadedEvent, adFailedToLoadEvent);
                    }
                    break;
                }
            }
        }

        public static void Show(Ad ad)
        {
            Show(ad, null, null, null);
        }

        public static void Show(Ad ad, System.Action adLeftApplicationEvent, System.Action adOpenedEvent, System.Action adClosedEvent)
        {
            if (Instance == null)
            {
                return;
            }

            // Loads the ad only when no Create call has loaded one since the last show; the shown
            // ad is spent, so the next show loads again.
            if (!Instance.create)
            {
                Create(ad);
            }
            Instance.create = false;

            // Ad.None matches no case here, so showing it displays nothing and only clears the
            // flag.
            switch (ad)
            {
                case Ad.AdMob:
                {
                    if (AdMobInterstitialManager.Instance != null)
                    {
                        AdMobInterstitialManager.Instance.Show(
                            adLeftApplicationEvent,
                            adOpenedEvent,
                            adClosedEvent
                        );
                    }
                    break;
                }

                case Ad.GameFeat:
                {
                    if (GameFeatWallManager.Instance != null)
                    {
                        GameFeatWallManager.Instance.Show(
                            adLeftApplicationEvent,
                            adOpenedEvent,
                            adClosedEvent
                        );
                    }
                    break;
                }
            }
        }
    }
}
