/*
 * Contract to show a banner at an integer position, or hide it.
 */
using SDK.Api;
using System;
namespace SDK.Common
{
    internal interface BannerAdClient
    {
        void showBanner(Int32 position);

        void hideBanner();
    }
}
