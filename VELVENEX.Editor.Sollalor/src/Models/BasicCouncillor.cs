/*
 * Holds the editor's data for one councillor (names, credentials, role, optional date range,
 * active flag) and for a union (name, comments, date range), with a completeness check for the
 * councillor's text fields.
 */
using System;
using VELVENEX.Editor.Services.DALDADOR.OrganizationalStructureService;

namespace VELVENEX.Editor.Sollalor.Models
{
    public class BasicCouncillor
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
        public Role Role { get; set; }
        public DateTime? From { get; set; }
        public DateTime? To { get; set; }
        public bool IsActive { get; set; }
        public string DisplayName { get { return string.Format("{0} {1}", FirstName, LastName); } }

        #region Methods
        /// <summary>
        /// Returns true only when FirstName, LastName, Login and Password each pass
        /// IsNotNullOrEmpty; Role, From and To are not checked.
        /// </summary>
        internal bool IsValid()
        {
            return FirstName.IsNotNullOrEmpty() && LastName.IsNotNullOrEmpty() && 
                Login.IsNotNullOrEmpty() && Password.IsNotNullOrEmpty();
        }
        #endregion Methods

        #region Constructor
        /// <summary>
        /// New councillors start active.
        /// </summary>
        public BasicCouncillor()
        {
            IsActive = true;
        }
        #endregion Constructor
    }

    public class BasicUnion
    {
        public string Name { get; set; }
        public string Comments { get; set; }
        public DateTime From { get; set; }
        public DateTime To { get; set; }
    }
}
