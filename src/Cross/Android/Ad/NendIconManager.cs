/*
 * Configures the icon ad base for its Java class, passing apiKey and spotID as a decimal string to
 * the shared CreateExecute routine.
 */
using UnityEngine;

namespace Cross.Android.Ad
{
    public class NendIconManager : IconBase<NendIconManager>
    {
        public string apiKey;

        public int spotID;

        protected override string ClassName
        {
            get
            {
                return "com.obveza.ad.NendIcon";
            }
        }

        public override string Create(GameObject target, Camera camera)
        {
            return CreateExecute(target, camera, apiKey, spotID.ToString());
        }
    }
}
