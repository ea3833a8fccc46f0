/*
 * Wraps a service user tree element with an IsChecked flag for selection lists, and converts back
 * on demand into either a full UserTreeElement or a UserMailGroupElement.
 */
using VELVENEX.Editor.Services;
using VELVENEX.Editor.Services.DALDADOR.UserOwnGroupsService;

namespace VELVENEX.Editor.Sollalor.Controls.LegalActs
{
    class UserTreeElementCheckModel
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Position { get; set; }

        public string Email { get; set; }

        public int TreeElementId { get; set; }

        public int InstitutionId { get; set; }

        public int UserId { get; set; }

        public bool IsExternal { get; set; }

        public bool IsChecked { get; set; }

        /// <summary>
        /// Builds a new object on every read, carrying only UserId as Id and TreeElementId; later
        /// changes to this model do not affect objects already returned.
        /// </summary>
        public UserMailGroupElement UserMailGroupElement
        {
            get 
			{             
				return new UserMailGroupElement()
				{
					Id = this.UserId,
                    TreeElementId = this.TreeElementId
                };
			}
        }

        /// <summary>
        /// Also rebuilt on every read; it copies back every field taken in by the converting
        /// constructor, but IsChecked has no counterpart and is dropped.
        /// </summary>
        public UserTreeElement UserTreeElement
        {
            get
            {
                return new UserTreeElement()
                {
                    FirstName = this.FirstName,
                    LastName = this.LastName,
                    Position = this.Position,
                    Email = this.Email,
                    TreeElementId = this.TreeElementId,
                    InstitutionId = this.InstitutionId,
                    UserId = this.UserId,
                    IsExternal = this.IsExternal
                };
            }
        }

        public UserTreeElementCheckModel()
        {
            this.IsChecked = false;
        }

        /// <summary>
        /// Starts unchecked whatever the source, so selection state is never taken from the service
        /// record.
        /// </summary>
        public UserTreeElementCheckModel(UserTreeElement userTreeElement)
        {
            this.FirstName = userTreeElement.FirstName;
            this.LastName = userTreeElement.LastName;
            this.Position = userTreeElement.Position;
            this.Email = userTreeElement.Email;
            this.TreeElementId = userTreeElement.TreeElementId;
            this.InstitutionId = userTreeElement.InstitutionId;
            this.UserId = userTreeElement.UserId;
            this.IsExternal = userTreeElement.IsExternal;
            this.IsChecked = false;
        }
    }
}
