/*
 * Callbacks for an SDK operation finishing with an integer and string, or erroring.
 */
using System;

namespace SDK.Common {
    internal interface ISDKListener {
        void onFinish(int intfinish, String str);

        void onError(String str);
    }//on finishCallback
}
