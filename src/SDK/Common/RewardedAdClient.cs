/*
 * Contract for rewarded video ads: set the listener, read info as a string, and load, show or
 * load-and-show by ad id.
 */
using System;
namespace SDK.Common
{
    internal interface RewardedAdClient
    {
        void setRewardedVideoListener();

        String getRewardedAdsInfo();

        void loadAndShowRewarded(String admob_video_ads_id);

        void showRewarded();

        void loadRewarded(String admob_video_ads_id);
    }
}
