/*
 * Implements BannerAdClient by logging the requested position or the hide call; no banner is
 * displayed.
 */
using UnityEngine;

namespace SDK.Common
{
	class DummyBannerAdClient : BannerAdClient
	{
		public DummyBannerAdClient ()
		{
			Debug.Log ("Created DummyBannerAdClient");
		}

		public void showBanner (int position) {

			Debug.Log ("Show Banner Ads with activity, position = " + position);
		}


		public void hideBanner () {

			Debug.Log ("Dummy Hide Banner");
		}
	}
}
