/*
 * A static table holds one combined delegate per EventID. RegisterListener adds a callback to it,
 * RemoveListener takes one out, and PostEvent calls all of them with the sender and the parameter.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameTool
{
    /// <summary>
    /// Scene-wide events: listeners get the posting component and the event's parameter.
    /// </summary>
    public static class EventDispatcher
    {
        private static readonly Dictionary<EventID, Action<Component, object>> listeners = new Dictionary<EventID, Action<Component, object>>();

        public static void RegisterListener(this Component listener, EventID id, Action<Component, object> callback)
        {
            listeners.TryGetValue(id, out var current);
            // On the first registration current is null, and null plus a callback gives the
            // callback alone.
            listeners[id] = current + callback;
        }

        public static void RemoveListener(this Component listener, EventID id, Action<Component, object> callback)
        {
            // Removal matches by delegate, so the caller must pass the same instance it added.
            // Removing the last one leaves null, which PostEvent skips.
            if (listeners.TryGetValue(id, out var current))
                listeners[id] = current - callback;
        }

        public static void PostEvent(this Component sender, EventID id, object param = null)
        {
            if (listeners.TryGetValue(id, out var current) && current != null)
                current(sender, param);
        }

        public static void ClearAllListener()
        {
            listeners.Clear();
        }
    }
}
