/*
 * Adds and removes event handlers by event name, using reflection on the target's runtime type.
 * Both paths look the event up through GetEventInfo, which throws ArgumentException for a name
 * that the type does not have.
 */
using System;
using System.Reflection;

namespace Velneto.RISr2.Lib.util
{
    public static class EventHelper
    {
        /// <summary>
        /// Attaches the handler to the named event once: an earlier attachment of an equal delegate is removed first.
        /// </summary>
        public static void RegisterEvent(object target, string sEventName, Delegate handler)
        {
            EventInfo eventInfo = GetEventInfo(target, sEventName);
            // Removing before adding keeps repeated calls from stacking, so registering the same
            // handler twice leaves it attached once. Removing a handler that is not attached does
            // nothing.
            eventInfo.RemoveEventHandler(target, handler);
            eventInfo.AddEventHandler(target, handler);
        }

        public static void UnRegisterEvent(object target, string sEventName, Delegate handler)
        {
            // Fails with ArgumentException when the event name is unknown.
            GetEventInfo(target, sEventName).RemoveEventHandler(target, handler);
        }

        private static EventInfo GetEventInfo(object target, string sEventName)
        {
            // GetEvent looks only at public events, inherited ones included.
            EventInfo eventInfo = target.GetType().GetEvent(sEventName);
            if (eventInfo == null)
            {
                throw new ArgumentException(target.GetType().Name + " has no event " + sEventName, "sEventName");
            }
            return eventInfo;
        }
    }
}
