/*
 * Keeps one combined delegate per event name in a shared table, and Messenger<T> and Messenger<T,
 * U> add, remove and look up through that same table. Because of this, all listeners of one name
 * must share one delegate type. A broadcast finds the name's delegate, casts it to the expected
 * callback type and calls it. If the name has no listeners or holds another type, nothing is
 * called.
 */
using System;
using System.Collections.Generic;

namespace PrideLor.Client.Common.Messengers
{
    /// <summary>
    /// Named events: a broadcast calls every listener of its name whose argument types match.
    /// </summary>
    public static class Messenger
    {
        internal static Dictionary<string, Delegate> s_EventTable = new Dictionary<string, Delegate>();

        internal static void Add(string eventType, Delegate listener)
        {
            Delegate old;
            s_EventTable.TryGetValue(eventType, out old);
            // Delegate.Combine with a null old value returns the listener itself; combining
            // delegates of different types throws, so adding a Callback<int> to a name that
            // already holds a Callback fails.
            s_EventTable[eventType] = Delegate.Combine(old, listener);
        }

        internal static void Remove(string eventType, Delegate listener)
        {
            Delegate old;
            if (s_EventTable.TryGetValue(eventType, out old))
            {
                // Delegate.Remove takes out the last matching entry, and removing an absent
                // listener leaves the delegate unchanged; when no listener is left, the name is
                // dropped from the table.
                Delegate rest = Delegate.Remove(old, listener);
                if (rest == null)
                {
                    s_EventTable.Remove(eventType);
                }
                else
                {
                    s_EventTable[eventType] = rest;
                }
            }
        }

        internal static T Get<T>(string eventType) where T : class
        {
            Delegate listeners;
            s_EventTable.TryGetValue(eventType, out listeners);
            // The as cast yields null for an unknown name or a different delegate type, and
            // broadcasts treat that as having no listeners.
            return listeners as T;
        }

        public static void AddListener(string eventType, Callback handler)
        {
            Add(eventType, handler);
        }

        public static void RemoveListener(string eventType, Callback handler)
        {
            Remove(eventType, handler);
        }

        public static void Broadcast(string eventType)
        {
            Callback callback = Get<Callback>(eventType);
            if (callback != null)
            {
                // Listeners run in the order they were added, and one that throws stops the rest.
                callback();
            }
        }

        // Broadcasts never require a listener nor clear the listeners, so every mode broadcasts alike.
        public static void Broadcast(string eventType, MessengerMode mode)
        {
            Broadcast(eventType);
        }
    }

    public static class Messenger<T>
    {
        public static void AddListener(string eventType, Callback<T> handler)
        {
            Messenger.Add(eventType, handler);
        }

        public static void RemoveListener(string eventType, Callback<T> handler)
        {
            Messenger.Remove(eventType, handler);
        }

        public static void Broadcast(string eventType, T arg1)
        {
            Callback<T> callback = Messenger.Get<Callback<T>>(eventType);
            if (callback != null)
            {
                callback(arg1);
            }
        }

        public static void Broadcast(string eventType, T arg1, MessengerMode mode)
        {
            Broadcast(eventType, arg1);
        }
    }

    public static class Messenger<T, U>
    {
        public static void AddListener(string eventType, Callback<T, U> handler)
        {
            Messenger.Add(eventType, handler);
        }

        public static void RemoveListener(string eventType, Callback<T, U> handler)
        {
            Messenger.Remove(eventType, handler);
        }

        public static void Broadcast(string eventType, T arg1, U arg2)
        {
            Callback<T, U> callback = Messenger.Get<Callback<T, U>>(eventType);
            if (callback != null)
            {
                callback(arg1, arg2);
            }
        }
    }
}
