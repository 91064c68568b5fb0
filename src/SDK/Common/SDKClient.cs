/*
 * Contract for general SDK calls: start it, track two strings, exit the app, load and show exit
 * ads, read a more-apps string, and set default ads with integer settings.
 */
using System;

namespace SDK.Common
{
    internal interface SDKClient
    {
        void startSDK();

        void tracking(String s1, String s2);

        void exitApp();

        void showTest(String str);

        void showExitAds();

        void loadExitAds();

        bool isExitAdLoaded();

        String getMoreApp();

        void setDefaultAds(String param, String type, String idads, int first, int next, int freAds, int freBottomAds, int back, int color);

        void setDefaultAdsAllParam(String type, String idads, int first, int next, int freAds, int freBottomAds, int back, int color);
    }
}
