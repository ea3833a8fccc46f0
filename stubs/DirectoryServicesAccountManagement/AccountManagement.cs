// Stand-in for System.DirectoryServices.AccountManagement (Windows directory accounts), which Mono does not ship.
// A plain stand-in: this machine belongs to no domain, so a domain context cannot be opened and says so,
// as the directory does when no domain controller answers; the callers' own error path then runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Principal;

namespace System.DirectoryServices.AccountManagement
{
    public enum ContextType { Machine, Domain, ApplicationDirectory }

    public enum IdentityType { SamAccountName, Name, UserPrincipalName, DistinguishedName, Sid, Guid }

    public enum MatchType { Equals, NotEquals, GreaterThan, GreaterThanOrEquals, LessThan, LessThanOrEquals }

    public class PrincipalServerDownException : Exception
    {
        public PrincipalServerDownException(string message) : base(message) { }
    }

    public class PrincipalContext
    {
        public PrincipalContext(ContextType contextType)
        {
            if (contextType != ContextType.Machine)
                throw new PrincipalServerDownException("The server could not be contacted: this machine belongs to no domain.");
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DirectoryRdnPrefixAttribute : Attribute
    {
        public DirectoryRdnPrefixAttribute(string rdnPrefix) { RdnPrefix = rdnPrefix; }
        public string RdnPrefix { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DirectoryObjectClassAttribute : Attribute
    {
        public DirectoryObjectClassAttribute(string objectClass) { ObjectClass = objectClass; }
        public string ObjectClass { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class DirectoryPropertyAttribute : Attribute
    {
        public DirectoryPropertyAttribute(string schemaAttributeName) { SchemaAttributeName = schemaAttributeName; }
        public string SchemaAttributeName { get; }
    }

    public class PrincipalSearchResult<T> : IEnumerable<T>
    {
        readonly List<T> items = new List<T>();
        public IEnumerator<T> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    public abstract class Principal
    {
        readonly Dictionary<string, object[]> extensions = new Dictionary<string, object[]>();

        protected Principal(PrincipalContext context) { }

        public string Description { get; set; }
        public string DisplayName { get; set; }
        public SecurityIdentifier Sid { get; protected set; }

        protected object[] ExtensionGet(string attribute) =>
            extensions.TryGetValue(attribute, out var values) ? values : new object[0];

        protected void ExtensionSet(string attribute, object value) =>
            extensions[attribute] = value == null ? new object[0] : new[] { value };

        public object GetUnderlyingObject() => new DirectoryEntry();

        /// <summary>
        /// Always an empty result in this stub, unlike the library, which queries the store for the
        /// groups the principal belongs to.
        /// </summary>
        public PrincipalSearchResult<Principal> GetGroups() => new PrincipalSearchResult<Principal>();

        protected static Principal FindByIdentityWithType(PrincipalContext context, Type principalType, string identityValue) =>
            FindByIdentityWithType(context, principalType, IdentityType.SamAccountName, identityValue);

        // A machine context holds no directory accounts here, so no identity is found.
        protected static Principal FindByIdentityWithType(PrincipalContext context, Type principalType, IdentityType identityType, string identityValue) => null;
    }

    // A search filter for a directory this machine cannot reach: nothing is ever searched with it.
    public class AdvancedFilters
    {
        protected internal AdvancedFilters(Principal p) { }

        protected void AdvancedFilterSet(string attribute, object value, Type objectType, MatchType mt) { }
    }

    public class UserPrincipal : Principal
    {
        AdvancedFilters advancedSearchFilter;

        public UserPrincipal(PrincipalContext context) : base(context) { }

        /// <summary>
        /// The account name, password and enabled flag are ignored in this stub, unlike the
        /// library, which sets them on the new user.
        /// </summary>
        public UserPrincipal(PrincipalContext context, string samAccountName, string password, bool enabled) : base(context) { }

        public string VoiceTelephoneNumber { get; set; }
        public AdvancedFilters AdvancedSearchFilter => advancedSearchFilter ?? (advancedSearchFilter = new AdvancedFilters(this));
    }
}
