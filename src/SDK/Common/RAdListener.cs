/*
 * Callbacks for rewarded video: reward granted, load failed or succeeded, or closed without
 * reward.
 */
using System;
namespace SDK.Common
{
    internal interface RAdListener
    {
        void onRewarded();

        void onRewardedVideoAdFailedToLoad(String paramString);

        void onRewardedVideoAdLoaded();

        void onVideoCloseWithOutRewarded();
    }
}
