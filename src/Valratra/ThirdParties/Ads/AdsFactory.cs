using UnityEngine;

namespace Valratra.ThirdParties.Ads
{
    public class AdsFactory
    {
        /// <summary>
        /// Returns the Editor backend in the editor, and null on any other platform than iOS and
        /// Android.
        /// </summary>
        public static AdsObject InitAdsObject() {
            if (Application.isEditor) {
                return new AdsObjectEditor ();
            } else if (Application.platform == RuntimePlatform.IPhonePlayer) {
                return new AdsObjectIOS ();
            } else if (Application.platform == RuntimePlatform.Android) {
                return new AdsObjectAndroid();
            }
            
            return null;
        }
    }
}
