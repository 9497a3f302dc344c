/*
 * Places a mediation ad over the screen rectangle covered by a scene object, by calling a Java
 * class through the AndroidBase bridge. On the first LateUpdate, Create runs once if awake is set.
 * That Create projects the object's bounds through the camera into pixel edges, which the integer
 * Create sends with appId to the Java create method. Calls return early when Skip is set, and any
 * exception from the Java call is swallowed.
 */
using UnityEngine;

namespace Cross.Android.Ad
{
    public class MediationManager : AndroidBase<MediationManager>
    {
        #region fields

        [SerializeField]
        private string appId = string.Empty;

        [SerializeField]
        private Camera camera = null;

        [SerializeField]
        private GameObject target = null;

        [SerializeField]
        private bool awake = true;

        #endregion

        /// <summary>
        /// Makes the LateUpdate creation run only once, on the first LateUpdate after the component
        /// is enabled.
        /// </summary>
        private bool init = true;

        protected override string ClassName
        {
            get
            {
                return "com.obveza.ad.MediationManager";
            }
        }

        private void LateUpdate()
        {
            if (init)
            {
                init = false;

                // With awake off, a caller must invoke Create itself.
                if (awake)
                {
                    Create(target, camera);
                }
            }
        }

        public void Create(GameObject target, Camera camera)
        {
            if (Skip)
            {
                return;
            }

            if ((target == null) || (camera == null))
            {
                return;
            }

            // Treats lossyScale as the object's world size centred on its position, e.g. position
            // (0,0) with scale (2,1) gives corners (-1,0.5) and (1,-0.5).
            Vector3 worldLeftTop = new Vector3(
                    target.transform.position.x - (target.transform.lossyScale.x * 0.5f),
                    target.transform.position.y + (target.transform.lossyScale.y * 0.5f),
                    target.transform.position.z
                );
            Vector3 worldRightBottom = new Vector3(
                    target.transform.position.x + (target.transform.lossyScale.x * 0.5f),
                    target.transform.position.y - (target.transform.lossyScale.y * 0.5f),
                    target.transform.position.z
                );

            // Passing through the viewport yields screen pixels with the origin at the
            // bottom-left.
            worldLeftTop = camera.ViewportToScreenPoint(camera.WorldToViewportPoint(worldLeftTop));
            worldRightBottom = camera.ViewportToScreenPoint(camera.WorldToViewportPoint(worldRightBottom));

            int left = (int)worldLeftTop.x;
            // Screen y grows upward, so subtracting from Screen.height gives a top-origin value;
            // e.g. height 1920 and y 1800 give top 120.
            int top = (int)(Screen.height - worldLeftTop.y);
            int right = (int)worldRightBottom.x;
            int bottom = (int)(Screen.height - worldRightBottom.y);

            Create(left, top, right, bottom);
        }

        public void Create(int left, int top, int right, int bottom)
        {
            if (Skip)
            {
                return;
            }

            // An empty appId or a missing Java object leaves nothing to create.
            if ((appId == null) || (appId.Length <= 0) || (ExistAndroidJavaObject == false))
            {
                return;
            }

            try
            {
                Call("create", appId, left, top, right, bottom);
            }
            catch
            {
            }
        }

        public void AllDestroy()
        {
            if (Skip)
            {
                return;
            }

            if (ExistAndroidJavaObject == false)
            {
                return;
            }

            try
            {
                Call("allDestroy");
            }
            catch
            {
            }
        }

    }
}
