/*
 * Implements RewardedAdClient by logging each request. No video plays and no RAdListener callback
 * is made, so no reward event is raised.
 */
using UnityEngine;

namespace SDK.Common
{
	class DummyRewardedAdClient : RewardedAdClient
	{
		private RAdListener listener;
		public DummyRewardedAdClient (RAdListener listener)
		{
			this.listener = listener;
			Debug.Log ("Created DummyRewardedClient");

		}

		public void setRewardedVideoListener () {

			Debug.Log ("Dummy set rewarded ads listener");
		}

		/// <summary>
		/// Returns an empty string without logging, unlike the other methods here.
		/// </summary>
		public string getRewardedAdsInfo () {

			return string.Empty;
		}

		public void showRewarded () {

			Debug.Log ("Dummy show rewared ad with activity");
		}

		public void loadRewarded (string admob_video_ads_id) {

			Debug.Log ("Dummy load ad with activity, admob_video_ads_id = " + admob_video_ads_id);
		}

		public void loadAndShowRewarded (string admob_video_ads_id) {

			Debug.Log ("Dummy load & show rewared ad with activity, admob_video_ads_id = " + admob_video_ads_id);
		}
	}
}
