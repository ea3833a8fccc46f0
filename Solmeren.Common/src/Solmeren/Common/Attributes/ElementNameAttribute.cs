/*
 * Defines an attribute that tags any code element with one or more string names, and finds a type
 * by such a name. Two instances are equal when their Name strings match, and the hash comes from
 * Name as well, so equal attributes hash alike. The static lookup scans the calling assembly's
 * concrete classes and returns the first class that carries a matching name.
 */
using System;
using System.Reflection;

namespace Solmeren.Common.Attributes
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class ElementNameAttribute : System.Attribute
    {
        /// <summary>
        /// Shared instance with an empty name. IsDefaultAttribute compares against it, so any
        /// instance whose Name is empty counts as the default.
        /// </summary>
        public static readonly ElementNameAttribute Default = new ElementNameAttribute();

        string name;

        public ElementNameAttribute(string name)
        {
            this.name = name;
        }
        public ElementNameAttribute()
            : this(string.Empty)
        {
        }

        /// <summary>
        /// Matches by reference first, then by Name. Subclasses that override Name are compared
        /// through their overridden value.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == this)
                return true;
            ElementNameAttribute other = obj as ElementNameAttribute;
            return (other != null) && other.Name == Name;
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }

        public override bool IsDefaultAttribute()
        {
            return Equals(Default);
        }


        public virtual string Name
        {
            get { return NameValue; }
        }

        protected string NameValue
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Returns the first non-abstract class in the calling assembly that has an
        /// ElementNameAttribute with exactly this name, in the order GetTypes yields them. It
        /// returns null when nothing matches. Any exception, from loading the assembly or from
        /// reading a type's attributes, is swallowed, so a failure also yields null.
        /// </summary>
        public static Type GetDocumentElementType(string name)
        {
            try
            {
                Assembly assembly = Assembly.GetCallingAssembly();
                Type[] types = null;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    // When some types fail to load, the exception's Types array still holds the
                    // ones that loaded and has null entries for the rest. That is why each entry
                    // is null-checked below.
                    types = e.Types;
                }

                if (types != null)
                {
                    foreach (Type type in types)
                    {
                        if (type != null && type.IsClass && !type.IsAbstract)
                        {
                            try
                            {
                                // The inherit argument is false, so a name placed only on a base
                                // class does not match its subclasses.
                                ElementNameAttribute[] attributes = (ElementNameAttribute[])type.GetCustomAttributes(
                                    typeof(ElementNameAttribute), false);
                                if (attributes != null && attributes.Length > 0)
                                {
                                    for (int i = 0; i < attributes.Length; i++)
                                    {
                                        if (attributes[i].Name == name)
                                            return type;
                                    }
                                }
                            }
                            catch
                            {

                            }
                        }
                    }
                }
            }
            catch
            {

            }
            return null;
        }
    }
}
