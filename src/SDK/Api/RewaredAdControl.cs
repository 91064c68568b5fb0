/*
 * Wraps a rewarded-video client from SDKClientFactory and forwards load, show and info requests to
 * it. As the RAdListener, it turns client callbacks into events. A load failure carries its
 * parameter in an AdListenerEventAgr. Reward, load success and closing without reward raise
 * EventArgs.Empty.
 */
using UnityEngine;
using SDK.Common;
using SDK.Api;
namespace SDK.Api
{
	public class RewaredAdControl : RAdListener
	{
		/// <summary>
		/// Each event starts as an empty delegate, so raising it needs no null check.
		/// </summary>
		public event System.EventHandler<AdListenerEventAgr> AdRewardedVideoAdFailedToLoad = delegate {};
		public event System.EventHandler<System.EventArgs> AdRewardedFinish = delegate {};
		public event System.EventHandler<System.EventArgs> AdRewardedVideoAdLoaded = delegate {};
		public event System.EventHandler<System.EventArgs> AdRewardedVideoCloseWithoutRewarded = delegate {};
		private RewardedAdClient client;
		public RewaredAdControl ()
		{
			client = SDKClientFactory.GetRewardedAdClient (this);
		}

		public string getRewardedAdsInfo () {
			return client.getRewardedAdsInfo ();
		}
		public void setRewardedVideoListener () {
			
			client.setRewardedVideoListener ();
		}

		public void loadRewarded (string admob_video_ads_id) {

			client.loadRewarded (admob_video_ads_id);
		}

		public void loadAndShowRewarded (string admob_video_ads_id) {

			client.loadAndShowRewarded (admob_video_ads_id);
		}

		public void showRewarded () {

			client.showRewarded ();
		}

		#region RAdListener implementation
		void RAdListener.onRewardedVideoAdFailedToLoad (string param1)
		{
			AdListenerEventAgr eventArgs = new AdListenerEventAgr () {
				adsType = string.Empty,
				param = param1,
				error = string.Empty
			};
			AdRewardedVideoAdFailedToLoad (this, eventArgs);
		}

		void RAdListener.onRewarded ()
		{
			// AdRewardedFinish fires on onRewarded, separately from the close-without-reward
			// event, so subscribers can grant rewards only here.
			AdRewardedFinish (this, System.EventArgs.Empty);
		}
		void RAdListener.onRewardedVideoAdLoaded ()
		{
			AdRewardedVideoAdLoaded (this, System.EventArgs.Empty);
		}

		void RAdListener.onVideoCloseWithOutRewarded ()
		{
			AdRewardedVideoCloseWithoutRewarded (this, System.EventArgs.Empty);
		}

		#endregion
	}
}
