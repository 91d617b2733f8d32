/*
 * Public ad API for game scripts. It gets a platform client from the factory, passing itself as
 * the listener, and forwards each call to that client. Results come back through the explicitly
 * implemented IAdListener methods. Each one wraps the param in event args and raises AdLoaded,
 * AdError or AdDismissed.
 */
using System;
using SDK.Common;

namespace SDK.Api {
    public class InterstitialAdControl : IAdListener {
		private IntertitialAdClient client;

		/// <summary>
		/// Each event starts with an empty delegate, so raising it never meets null, even with no
		/// subscribers.
		/// </summary>
		public event EventHandler<AdListenerEventAgr> AdLoaded = delegate {};
       	public event EventHandler<AdListenerEventAgr> AdError = delegate {};
        public event EventHandler<AdListenerEventAgr> AdDismissed = delegate {};

		public InterstitialAdControl() {
			client = SDKClientFactory.GetIAdClient(this);
		}

		void IAdListener.onLoaded(string param) {
            AdListenerEventAgr args = new AdListenerEventAgr(){adsType = string.Empty, param = param, error = string.Empty};
			AdLoaded(this, args);
		}

		void IAdListener.onError(string param) {
            AdListenerEventAgr args = new AdListenerEventAgr(){adsType = string.Empty, param = param, error = string.Empty};
			AdError(this, args);
		}

		void IAdListener.onDismissed(string param) {
            AdListenerEventAgr args = new AdListenerEventAgr(){adsType = string.Empty, param = param, error = string.Empty};
			AdDismissed(this, args);
		}

		public void setAdListener() {
			client.setAdListener();
		}

		public void loadAds(string param) {
			client.loadAds(param);
		}

		public void loadAndShowAds(string param) {
		    client.loadAndShowAds(param);
		}
		public void showAds(string param) {
			client.showAds(param);
		}
		public void showTest(string str) {
			client.showTest(str);
		}
	}
}
