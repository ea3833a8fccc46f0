/*
 * Reads the current Windows user's domain account and maps it into a DirectoryAccountModel.
 * GetModel looks the user up through UserPrincipalEx, a UserPrincipal subclass that exposes the
 * "title" and "department" attributes. When the department attribute is empty, Department falls
 * back first to the job title and then to the description of the user's primary group.
 */
using Legislator.Configuration.Controllers;
using System;
using System.DirectoryServices.AccountManagement;
using System.DirectoryServices;
using System.Linq;

namespace Legislator.UI.Controllers
{
    public class DirectoryAccountController : IDirectoryAccountController
    {
        ILogFileControllerSingleton logFileController;

        public DirectoryAccountController(ILogFileControllerSingleton logFileController)
        {
            this.logFileController = logFileController;
        }

        /// <summary>
        /// Looks the account up by Environment.UserName in the current domain. Returns null when no
        /// account matches, and also when the lookup throws, after logging the exception.
        /// </summary>
        public DirectoryAccountModel GetModel()
        {
            try
            {
                var context = new PrincipalContext(ContextType.Domain);
                // Calls the derived FindByIdentity, so the result is a UserPrincipalEx and
                // JobTitle and Department are available.
                var user = UserPrincipalEx.FindByIdentity(context, Environment.UserName);

                if (user != null)
                {
                    return new DirectoryAccountModel
                    {
                        DisplayName = user.DisplayName,
                        PhoneNumber = user.VoiceTelephoneNumber ?? string.Empty,
                        Department = user.Department,
                        Position = user.JobTitle
                    };
                }                
            }
            catch (Exception e)
            {
                logFileController.LogException(e, null);
            }

            return null;
        }        
    }

    [DirectoryRdnPrefix("CN")]
    [DirectoryObjectClass("User")]
    public class UserPrincipalEx : UserPrincipal
    {
        string department;
        UserPrincipalExSearchFilter searchFilter;

        public UserPrincipalEx(PrincipalContext context) : base(context)
        { }

        public UserPrincipalEx(PrincipalContext context, string samAccountName, string password, bool enabled) : base(context, samAccountName, password, enabled)
        { }

        /// <summary>
        /// Builds the filter on first read and returns that same object on every later read for
        /// this principal.
        /// </summary>
        public new UserPrincipalExSearchFilter AdvancedSearchFilter
        {
            get
            {
                if (this.searchFilter == null)
                {
                    this.searchFilter = new UserPrincipalExSearchFilter(this);
                }
                return this.searchFilter;
            }
        }

        [DirectoryProperty("title")]
        public string JobTitle
        {
            get
            {
                // A missing attribute gives an empty array and a multi-valued one gives several
                // entries; both are read as an empty title.
                if (this.ExtensionGet("title").Length != 1)
                {
                    return string.Empty;
                }

                return (string)this.ExtensionGet("title")[0];
            }
            set
            {
                this.ExtensionSet("title", value);
            }
        }

        [DirectoryProperty("department")]
        public string Department
        {
            get
            {
                // Computes the value once and caches it in the field; a null result is recomputed
                // on the next read.
                if (department == null)
                {
                    department = GetDepartment();
                }
                return department;
            }
        }

        /// <summary>
        /// Reads one attribute straight from the underlying DirectoryEntry and converts its value
        /// to a string, returning an empty string when the entry lacks the attribute.
        /// </summary>
        string GetProperty(string property)
        {
            var directoryEntry = this.GetUnderlyingObject() as DirectoryEntry;
            if (directoryEntry.Properties.Contains(property))
            {
                return directoryEntry.Properties[property].Value.ToString();
            }
            else
            {
                return string.Empty;
            }

        }

        string GetDepartment()
        {
            string department = GetProperty("department");

            // department is not specified, try to get position
            if (department.IsNullOrEmpty() && this.ExtensionGet("title").Length == 1)
            {
                department = (string)this.ExtensionGet("title")[0];
            }

            // department AND position are not specified, try to get group name by primaryGroupID
            if (department.IsNullOrEmpty())
            {
                // primaryGroupID holds only the group's relative id, such as 513, so it is matched
                // against the last dash-separated part of each group SID.
                var primaryGroupID = GetProperty("primaryGroupID");

                if (!string.IsNullOrEmpty(primaryGroupID))
                {
                    var primaryGroup = this
                        .GetGroups()
                        .Where(x => x.Sid.Value.Substring(x.Sid.Value.LastIndexOf("-")) == $"-{primaryGroupID}")
                        .FirstOrDefault();

                    if (primaryGroup != null)
                    {
                        // If no group matches, department keeps the empty value from the earlier
                        // steps.
                        department = primaryGroup.Description;
                    }
                }
            }

            return department;
        }

        #region Search
        /// <summary>
        /// Passing typeof(UserPrincipalEx) makes the lookup build the subclass, so the cast
        /// succeeds.
        /// </summary>
        public new static UserPrincipalEx FindByIdentity(PrincipalContext context, string identityValue)
        {
            return (UserPrincipalEx)FindByIdentityWithType(context, typeof(UserPrincipalEx), identityValue);
        }

        public new static UserPrincipalEx FindByIdentity(PrincipalContext context, IdentityType identityType, string identityValue)
        {
            return (UserPrincipalEx)FindByIdentityWithType(context, typeof(UserPrincipalEx), identityType, identityValue);
        }
        #endregion
    }

    public class UserPrincipalExSearchFilter : AdvancedFilters
    {
        public UserPrincipalExSearchFilter(Principal p) : base(p) { }

        /// <summary>
        /// Adds a LogonCount condition with the given match type to this principal's advanced
        /// search filter.
        /// </summary>
        public void LogonCount(int value, MatchType mt)
        {
            base.AdvancedFilterSet("LogonCount", value, typeof(int), mt);
        }
    }
}
