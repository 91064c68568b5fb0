/*
 * Wraps an interstitial ad client from SDKClientFactory and forwards load and show calls to it.
 * The control passes itself as the IAdListener. The client's onLoaded, onError and onDismissed
 * callbacks become the AdLoaded, AdError and AdDismissed events, each carrying an
 * AdListenerEventAgr whose adsType is empty.
 */
using UnityEngine;
using SDK.Common;
using SDK.Api;
namespace SDK.Api
{
	public class InterstitialAdControl : IAdListener
	{
		/// <summary>
		/// Events start with an empty delegate, so they can be raised without a null check when
		/// nobody subscribes.
		/// </summary>
		public event System.EventHandler<AdListenerEventAgr> AdLoaded = delegate {};
		private IntertitialAdClient client;
		public event System.EventHandler<AdListenerEventAgr> AdError = delegate {};
		public event System.EventHandler<AdListenerEventAgr> AdDismissed = delegate {};

		public InterstitialAdControl ()
		{
			client = SDKClientFactory.GetIAdClient (this);
		}

		public void setAdListener ()
		{
			client.setAdListener ();
		}

		public void loadAds (string param)
		{
			client.loadAds (param);
		}
		public void loadTimeAds(){
			client.loadAds ();
		}
		public void showTimeAds(){
			client.showAds ();
		}
		/// <summary>
		/// Requests a load, then shows.
		/// </summary>
		public void LoadAndShowTimeAds(){
			// The show is requested in the same call, without waiting for AdLoaded.
			client.loadAds ();
			client.showAds ();
		}
		public void loadAndShowAds (string param)
		{
			client.loadAndShowAds (param);
		}

		public void showAds (string param)
		{
			client.showAds (param);
		}

		public void showTest (string str)
		{
			client.showTest (str);
		}

		public void addDeviceTest (string str)
		{
			client.addDeviceTest (str);
		}

		#region IAdListener implementation
		void IAdListener.onLoaded (string param1)
		{
			AdListenerEventAgr eventArgs = new AdListenerEventAgr () {
				adsType = string.Empty,
				param = param1,
				error = string.Empty
			};
			AdLoaded (this, eventArgs);
		}

		void IAdListener.onError (string param1, string error1)
		{
			AdListenerEventAgr eventArgs = new AdListenerEventAgr () {
				adsType = string.Empty,
				param = param1,
				error = error1
			};
			AdError (this, eventArgs);
		}

		void IAdListener.onDismissed (string param1)
		{
			AdListenerEventAgr eventArgs = new AdListenerEventAgr () {
				adsType = string.Empty,
				param = param1,
				error = string.Empty
			};
			AdDismissed (this, eventArgs);
		}
		#endregion
	}
}
