using UnityEngine;

namespace Valratra.ThirdParties.GameServices
{
    public class GameServicesFactory
    {
        /// <summary>
        /// Returns the Editor backend in the editor, and null on any other platform than iOS and
        /// Android.
        /// </summary>
        public static GameServicesObject InitGameServicesObject() {
            if (Application.isEditor) {
                return new GameServicesObjectEditor ();
            } else if (Application.platform == RuntimePlatform.IPhonePlayer) {
                return new GameServicesObjectIOS ();
            } else if (Application.platform == RuntimePlatform.Android) {
                return new GameServicesObjectAndroid ();
            }

            return null;
        }
    }
}
