/*
 * Reflection helpers that read non-public instance properties and call non-public instance or
 * static methods by name, then cast the result to the requested type. The class-constrained
 * variants return null when the member is absent, returns null or has another type. The
 * struct-constrained variants return default(T) instead, so a missing member cannot be told apart
 * from a real zero value.
 */
using System;
using System.Reflection;
using VELVENEX.Editor.Plugins.Core.API;

namespace VELVENEX.Editor.Common
{
    public static class ClassHelper
    {

        /// <summary>
        /// This is an extension method. A null object or a null or empty name returns null without
        /// creating an invoker. The read itself is delegated to InvokerBase.GetPropertyValue, and
        /// the invoker is disposed as soon as the value is taken.
        /// </summary>
        public static T GetProtectedPropertyValue<T>(this object o, string propertyName) where T:class 
        {
            if (o != null && !String.IsNullOrEmpty(propertyName))
            {
                using (InvokerBase invoker = new InvokerBase())
                {
                    object propertyValue = invoker.GetPropertyValue(o, propertyName);
                    if (propertyValue != null)
                    {
                        return propertyValue as T;
                    }
                }
            }
            return null;
        }

        public static T GetInternalProperty<T>(object obj, string propertyName) where T : class    
        {

            // Only non-public instance properties of the runtime type are searched, so a public
            // property of that name is not found and the method yields null. A null obj throws
            // here.
            PropertyInfo ExpandProperty = obj.GetType()
                        .GetProperty(propertyName, BindingFlags.NonPublic | BindingFlags.Instance);

            if (ExpandProperty != null)
            {
                object propertyValue = ExpandProperty.GetValue(obj, null);
                if (propertyValue != null)
                {
                    return propertyValue as T;
                }
            }
            return null;            
        }

        public static T GetInternalPropertyStruct<T>(object obj, string propertyName) where T : struct
        {

            PropertyInfo ExpandProperty = obj.GetType()
                        .GetProperty(propertyName, BindingFlags.NonPublic | BindingFlags.Instance);

            if (ExpandProperty != null)
            {
                object propertyValue = ExpandProperty.GetValue(obj, null);
                if (propertyValue != null)
                {
                    // This is an unboxing cast, so a value whose boxed type is not exactly T
                    // throws InvalidCastException rather than falling back to default.
                    return (T)propertyValue;
                }
            }
            return new T();
        }
        /// <summary>
        /// Invoke internal instance method
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="methodName"></param>
        /// <param name="args"></param>
        public static void InvokeInternalMethod(object obj, string methodName, params object[] args)
        {
            // Exceptions from the called method surface wrapped in TargetInvocationException, and
            // a missing method throws MissingMethodException.
            obj.GetType().InvokeMember(methodName, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.InvokeMethod, null, obj, args);
        }
        public static T InvokeInternalMethod<T>(object obj, string methodName, params object[] args) where T : class
        {
            // Unlike the void overload, every exception here is caught and reported as null,
            // including one for a missing method.
            try
            {
                object res = obj.GetType().InvokeMember(methodName, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.InvokeMethod, null, obj, args);
                if (res != null)
                {
                    return res as T;
                }
            }
            catch { }
            return null;
        }

        public static T InvokeInternalMethodStruct<T>(object obj, string methodName, params object[] args) where T : struct
        {
            object res = obj.GetType().InvokeMember(methodName, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.InvokeMethod, null, obj, args);
            if (res != null)
            {
                return (T)res;
            }
            return new T();
        }

        public static T InvokeStaticMethod<T>(Type type, string methodName, params object[] args) where T : class
        {
            // The result is converted with as, so a return value of another reference type yields
            // null, the same as a void or null result.
            object res = type.InvokeMember(methodName, BindingFlags.InvokeMethod, Type.DefaultBinder, string.Empty, args);
            if (res != null)
            {
                return res as T;
            }
            return null;
        }
        public static T InvokeStaticMethodStruct<T>(Type type, string methodName, params object[] args) where T : struct
        {
            object res = type.InvokeMember(methodName, BindingFlags.InvokeMethod, Type.DefaultBinder, string.Empty, args);
            if (res != null)
            {
                return (T)res;
            }
            return new T();
        }    
    }
}
