/*
 * Holds one user's identity within a tree element, together with a legal-act access type and four
 * permission flags the user may have on that element.
 */
using Solmeren.Common.Enumerations.LegalAct;
using VELVENEX.Editor.Services.DALDADOR.UserOwnGroupsService;

namespace VELVENEX.Editor.Sollalor.Controls.LegalActs
{
    class UserTreeElementAccess
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Position { get; set; }

        public string Email { get; set; }

        public int TreeElementId { get; set; }

        public int InstitutionId { get; set; }

        public int UserId { get; set; }

        private LegalActAccessType _access;

        /// <summary>
        /// Backed by the _access field with no extra logic.
        /// </summary>
        public LegalActAccessType Access
        {
            get { return this._access; }
            set { this._access = value; }
        }

        public bool Metrick { get; set; }

        public bool Content { get; set; }

        public bool Edit { get; set; }

        public bool Remove { get; set; }

        public UserTreeElementAccess()
        {
        }

        /// <summary>
        /// Copies only the identity fields from the service record; Access and the Metrick,
        /// Content, Edit and Remove flags keep their default values and must be set separately.
        /// </summary>
        public UserTreeElementAccess(UserTreeElement userTreeElement)
        {
            this.FirstName = userTreeElement.FirstName;
            this.LastName = userTreeElement.LastName;
            this.Position = userTreeElement.Position;
            this.Email = userTreeElement.Email;
            this.TreeElementId = userTreeElement.TreeElementId;
            this.InstitutionId = userTreeElement.InstitutionId;
            this.UserId = userTreeElement.UserId;
        }
    }
}
