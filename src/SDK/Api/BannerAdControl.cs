/*
 * Forwards banner show and hide requests to a BannerAdClient obtained once from SDKClientFactory
 * at construction.
 */
using UnityEngine;
using SDK.Common;
using SDK.Api;
namespace SDK.Api
{
	public class BannerAdControl
	{
		private BannerAdClient client;

		public BannerAdControl ()
		{
			client = SDKClientFactory.GetIAdBannerClient ();
		}

		public void showBanner (int position) {

			client.showBanner (position);
		}

		public void hideBanner () {

			client.hideBanner ();
		}
	}
}
