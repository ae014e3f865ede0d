using UnityEngine;

namespace Valratra.ThirdParties.InApps {
    public class InAppsFactory {
        public InAppsFactory()
        {
        }

		/// <summary>
		/// Obtain the corresponding API based on the current platform.
		/// </summary>
		public static InAppsObject InitInAppsObject() {
			// Other platforms, including the editor, get null here.
			if (Application.platform == RuntimePlatform.IPhonePlayer) {
				return new InAppsObjectIOS ();
			}
			if (Application.platform == RuntimePlatform.Android) {
				return new InAppsObjectAndroid ();
			}
			return null;
		}

    }
}
