/*
 * Contract for a component that receives named custom events with an origin point, reports which
 * it subscribes to, and registers or unregisters itself.
 */
using System.Collections.Generic;
using UnityEngine;
// ReSharper disable once CheckNamespace

namespace DarkTonic.MasterAudio {
    public interface ICustomEventReceiver {
        void CheckForIllegalCustomEvents();
        void ReceiveEvent(string customEventName, Vector3 originPoint);
        bool SubscribesToEvent(string customEventName);
        void RegisterReceiver();
        void UnregisterReceiver();
        IList<AudioEventGroup> GetAllEvents();
    }
}
