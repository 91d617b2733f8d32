/*
 * Operations a platform SDK client provides: starting with an app id and showing a test message.
 */
namespace SDK.Common {
    interface SDKClient {
        void startSDK(string app_id);
		void showTest(string str);
    }
}
