/*
 * Contract for interstitial ads: set a listener, then load, show or load-and-show, optionally with
 * a string parameter, plus test-device hooks.
 */
using System;

namespace SDK.Common
{
    internal interface IntertitialAdClient
    {
        void setAdListener();

        void loadAds(String param);

        void loadAds();

        void loadAndShowAds(String param);

        void showAds(String param);

        void showAds();

        void showTest(String str);

        void addDeviceTest(String str);
    }
}
