using System;
using System.Reflection;

namespace VELVENEX.Project.Extensions {
    /// <summary>
    /// Reads and clears an event's backing delegate field by reflection, so it only works for
    /// events that have a field of the same name, not for events with custom add and remove
    /// accessors.
    /// </summary>
    public static class EventUtilities {
        /// <summary>
        /// Gets the invocation list of the specified event
        /// </summary>
        /// <param name="eventName">The name of the event.</param>
        /// <param name="obj">The object containing the event (in most cases you wire the event
        /// from within the object itself, so you specify this, to have access to all private delegates)</param>
        public static Delegate[] GetInvocationList(string eventName, object obj) {
            // Unlike TryGetInvocationList, this throws when no delegate field exists. A null
            // result here still means the event exists but has no handlers.
            bool success;
            Delegate[] result = TryGetInvocationList(eventName, obj, out success);
            if (success) return result;
            throw new InvalidOperationException();
            
        }
        /// <summary>
        /// Tries the get invocation list, if exists.
        /// </summary>
        /// <param name="eventName">Name of the event.</param>
        /// <param name="obj">The obj.</param>
        public static Delegate[] TryGetInvocationList(string eventName, object obj, out bool success) {
            // success tells "no such field" (false) apart from "field exists but has no
            // subscribers" (true with a null result).
            success = false;
            if (obj == null) throw new ArgumentNullException("obj");
            if (eventName == null) throw new ArgumentNullException("eventName");
            FieldInfo eventField = GetField(eventName, obj.GetType());
            if(eventField == null) return null;
            success = true;
            // An event with no subscribers holds null in its field, so the cast yields null and
            // null is returned.
            MulticastDelegate eventDelegate = eventField.GetValue(obj) as MulticastDelegate;
            if(eventDelegate == null) return null;
            return eventDelegate.GetInvocationList();

        }
        /// <summary>
        /// Removes all event handlers from the specified event
        /// </summary>
        /// <param name="eventName">The name of the event.</param>
        /// <param name="obj">The object containing the event (in most cases you wire the event
        /// from within the object itself, so you specify this, to have access to all private delegates)</param>
        public static bool ClearInvocationList(string eventName, object obj) {
            // A null object returns false rather than throwing, unlike TryGetInvocationList.
            if (obj == null) return false;
            if (eventName == null) throw new ArgumentNullException("eventName");
            FieldInfo eventField = GetField(eventName, obj.GetType());
            if (eventField == null) return false;
            // Writing null to the backing field drops every subscriber at once, bypassing the
            // event's remove accessor.
            eventField.SetValue(obj, null);
            return true;
        }
        /// <summary>
        /// Gets the field.
        /// </summary>
        /// <param name="eventName">Name of the event.</param>
        /// <param name="type">The type.</param>
        private static FieldInfo GetField(string eventName, Type type) {
            // FlattenHierarchy does not apply to instance fields, so a private field declared in a
            // base class is not found through the derived type.
            FieldInfo eventDelegateField =
                type.GetField(eventName,
                              BindingFlags.Instance |
                              BindingFlags.Public |
                              BindingFlags.NonPublic |
                              BindingFlags.FlattenHierarchy);
            if (eventDelegateField == null) return null;
            // Only delegate-typed fields count, so an ordinary field that happens to share the
            // event's name is rejected.
            if (eventDelegateField.FieldType == typeof(MulticastDelegate))
                return eventDelegateField;
            if (eventDelegateField.FieldType.IsSubclassOf(typeof(MulticastDelegate)))
                return eventDelegateField;
            return null;
        }
    }
}
