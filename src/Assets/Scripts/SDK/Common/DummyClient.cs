/*
 * SDK client for the editor and non-Android builds; it only logs its calls.
 */
using UnityEngine;

namespace SDK.Common {
    class DummyClient : SDKClient {
        public DummyClient() {
		   Debug.Log("Created DummyClient");
		}
		
		public void startSDK(string app_id) {
		   Debug.Log("Dummy start SDK");
		}

		public void showTest(string str) {
			Debug.Log("Dummy " + str);
		}
    }
}
