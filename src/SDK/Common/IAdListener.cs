/*
 * Callbacks reporting an ad loaded, failed with an error message, or dismissed.
 */
using System;

namespace SDK.Common
{
    internal interface IAdListener
    {
        void onLoaded(String param);

        void onError(String param, String error);

        void onDismissed(String param);
    }
}
