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
			// The editor gets the store-free backend; platforms other than iOS and Android get null.
			if (Application.isEditor) {
				return new InAppsObjectEditor ();
			}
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
