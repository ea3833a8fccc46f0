/*
 * Calls methods and reads or writes properties on an object by name at runtime through reflection.
 * InvokeMethod asks GetMethodsByName for candidates, keeps those with the same argument count, and
 * runs a loose type check (exact type, an int for an enum, an implemented interface, or a base
 * class found by getBaseType) before invoking the first one that fits. The generic wrappers cast a
 * non-null result to T and turn null into default(T). The class holds no fields, so calls share no
 * state and Dispose has nothing to release.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Reflection;

namespace VELVENEX.Editor.Plugins.Core.API
{
    /// <summary>
    /// Invoker in this document derives from this class and hands each object it creates to
    /// InvokeMethod(instance, ...).
    /// </summary>
    public class InvokerBase : IDisposable
    {
        public InvokerBase()
        {
        }
        /// <summary>
        /// Collects public methods, including inherited and static ones, plus non-public instance
        /// methods declared on this type, with public matches listed first.
        /// </summary>
        protected MethodInfo[] GetMethodsByName(Type type, string methodName)
        {
            List<MethodInfo> methods = new List<MethodInfo>();
            MethodInfo[] publicMethods = type.GetMethods();
            foreach (MethodInfo pmi in publicMethods)
            {
                if(pmi.Name == methodName)
                    methods.Add(pmi);
            }

            MethodInfo[] protectedMethods = type.GetMethods(BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (MethodInfo pmi in protectedMethods)
            {
                if (pmi.Name == methodName && !methods.Contains(pmi))
                    methods.Add(pmi);
            }

            return methods.ToArray();
        }

        /// <summary>
        /// The cast unboxes, so a result whose runtime type is not exactly T (for example a long
        /// read as int) throws InvalidCastException; null gives default(T), which is null for
        /// reference types.
        /// </summary>
        public T InvokeMethod<T>(object instance, string methodName, params object[] parameters)
        {
            object o = InvokeMethod(instance, methodName, parameters);
            if (o != null)
                return (T)o;
            else
                return default(T);
        }

        /// <summary>
        /// Invokes the first overload whose argument count is exact and whose arguments fit. A null
        /// instance, or a case where no overload fits, gives null, which cannot be told apart from
        /// a null return value.
        /// </summary>
        public object InvokeMethod(object instance, string methodName, params object[] parameters)
        {
            if (instance != null)
            {
                MethodInfo[] mis = GetMethodsByName(instance.GetType(), methodName);
                foreach (MethodInfo mi in mis)
                {
                    if (mi.Name == methodName)
                    {
                        bool invalidParameters = false;
                        ParameterInfo[] parametersInfo = mi.GetParameters();

                        // A call with no extra arguments passes an empty array, not null, which
                        // then matches a method with no parameters.
                        if (parametersInfo.Length == 0 || parameters != null)
                        {
                            // The count must match exactly and no optional defaults are filled in,
                            // so Foo(int a, int b = 1) called with one argument is skipped.
                            if (parametersInfo.Length == parameters.Length)
                            {
                                if (parametersInfo.Length > 0)
                                {
                                    for (int i = 0; i < parametersInfo.Length; i++ )
                                    {
                                        // A null argument passes the check for any parameter type,
                                        // so when two overloads have the same count, the one
                                        // listed first wins for that position.
                                        if (parameters[i] != null)
                                        {
                                            Type type2 = parameters[i].GetType();
                                            // No "&" stripping is done here, so an Int32 argument
                                            // is rejected for a by-ref Int32& parameter.
                                            if (parametersInfo[i].ParameterType != type2)
                                            {
                                                bool verificationSuccess = false;
                                                if (parametersInfo[i].ParameterType.IsEnum && type2 == typeof(int))
                                                    verificationSuccess = true;//enum

                                                if (!verificationSuccess && parametersInfo[i].ParameterType.IsInterface)
                                                {
                                                    //sprawdź, czy przekazany parametr implementuje podany interfejs
                                                    Type[] parameterTypeInterfaces = parameters[i].GetType().GetInterfaces();
                                                    foreach (Type parameterTypeInterface in parameterTypeInterfaces)
                                                    {
                                                        if (parametersInfo[i].ParameterType == parameterTypeInterface)
                                                        {
                                                            verificationSuccess = true;
                                                            break;
                                                        }
                                                    }
                                                }

                                                // Interfaces never appear in the BaseType chain,
                                                // which is why they get their own check above; a
                                                // string passed for an object parameter matches here
                                                // because string.BaseType is object.
                                                if (!verificationSuccess && getBaseType(type2, parametersInfo[i].ParameterType))
                                                {
                                                    verificationSuccess = true;
                                                    // A base-class match moves on to the next
                                                    // argument.
                                                    continue;
                                                }

                                                if (!verificationSuccess)
                                                {
                                                    invalidParameters = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }

                                    // A rejected overload lets the loop try the next candidate
                                    // with the same name.
                                    if (invalidParameters)
                                        continue;
                                }
                                // An exception thrown inside the called method reaches the caller
                                // wrapped in TargetInvocationException.
                                return mi.Invoke(instance, parameters);
                            }
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Tries public properties first, then non-public instance ones. Returns false for a
        /// missing property and also for any exception from the setter.
        /// </summary>
        public bool SetPropertyValue(object instance, string property, object value)
        {
            // The exception names "source" even though the parameter is called instance.
            if (instance == null) { throw new ArgumentNullException("source"); }
            try
            {
                Type type = instance.GetType();
                PropertyInfo[] piPublickArr = type.GetProperties();
                IEnumerable<PropertyInfo> piQueryPublick = piPublickArr.Where(s => s.Name.Equals(property));

                // Non-public properties are searched only when no public property has this name,
                // so a public one always shadows them.
                if (piQueryPublick.Count() == 0)
                {
                    PropertyInfo[] piProtectedArr = type.GetProperties(BindingFlags.NonPublic | BindingFlags.Instance);
                    piQueryPublick = piProtectedArr.Where(s => s.Name.Equals(property));
                }

                if (piQueryPublick.Count() > 0)
                {
                    // SetValue converts nothing: a value of the wrong type throws
                    // ArgumentException, which the catch below turns into a false result.
                    piQueryPublick.First().SetValue(instance, value, null);
                    return true;
                }
            }
            catch
            {}
            // Reached both when no property matched and when the lookup or setter threw.
            return false;
        }
        public T GetPropertyValue<T>(object instance, string propertyName)
        {
            object o = GetPropertyValue(instance, propertyName);
            if (o != null)
                return (T)o;
            else
                return default(T);
        }
        public object GetPropertyValue(object instance, string propertyName)
        {
            // A null instance throws NullReferenceException here, unlike SetPropertyValue, and
            // more than one public property with this name throws AmbiguousMatchException.
            PropertyInfo pi = instance.GetType().GetProperty(propertyName);
            if (pi != null)
                return pi.GetValue(instance, null);

            // NonPublic without Instance or Static matches nothing, so only the next lookup can
            // find non-public properties.
            pi = instance.GetType().GetProperty(propertyName, BindingFlags.NonPublic);
            if (pi != null)
                return pi.GetValue(instance, null);

            pi = instance.GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.NonPublic);
            if (pi != null)
                return pi.GetValue(instance, null);

            return null;
        }
        /// <summary>
        /// Returns true only for a strict ancestor: getBaseType(typeof(string), typeof(object))
        /// finds object as string.BaseType and returns true, while the same type on both sides
        /// walks to a null BaseType and returns false.
        /// </summary>
        private bool getBaseType(Type type, Type baseType)
        {
            if (type.BaseType != null)
            {
                if (type.BaseType == baseType)
                    return true;

                return getBaseType(type.BaseType, baseType);
            }
            return false;
        }
        
        /// <summary>
        /// Empty because the class owns no resources; it only lets callers wrap an instance in a
        /// using block.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
