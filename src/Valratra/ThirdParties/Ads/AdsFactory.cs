using UnityEngine;

namespace Valratra.ThirdParties.Ads
{
    public class AdsFactory
    {
        /// <summary>
        /// Returns null on any platform other than iOS and Android, the editor included.
        /// </summary>
        public static AdsObject InitAdsObject() {
            if (Application.platform == RuntimePlatform.IPhonePlayer) {
                return new AdsObjectIOS ();
            } else if (Application.platform == RuntimePlatform.Android) {
                return new AdsObjectAndroid();
            }
            
            return null;
        }
    }
}
