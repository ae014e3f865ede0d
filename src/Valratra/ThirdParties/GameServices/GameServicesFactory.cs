using UnityEngine;

namespace Valratra.ThirdParties.GameServices
{
    public class GameServicesFactory
    {
        /// <summary>
        /// Returns null on any platform other than iOS and Android, the editor included.
        /// </summary>
        public static GameServicesObject InitGameServicesObject() {
            if (Application.platform == RuntimePlatform.IPhonePlayer) {
                return new GameServicesObjectIOS ();
            } else if (Application.platform == RuntimePlatform.Android) {
                return new GameServicesObjectAndroid ();
            }

            return null;
        }
    }
}
