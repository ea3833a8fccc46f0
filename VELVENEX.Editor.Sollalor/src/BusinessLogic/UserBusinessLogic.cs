/*
 * Builds the current user's display name: GetUsername fetches the user from the
 * organizational-structure service and returns a name, and SetData writes one into the static
 * username field.
 */
using Solmeren.OfficeMailbox.Services;
using VELVENEX.Editor.Services;
using System;

namespace VELVENEX.Editor.Sollalor.BusinessLogic
{
    public class UserBusinessLogic : BusinessLogicBase
    {
        static string login;

        static string username;

        public UserBusinessLogic() : base()
        {
        }

        /// <summary>
        /// Throws when the service returns no user instead of returning null.
        /// </summary>
        internal static string GetUsername()
        {
            var user = ServicesProvider.Instance.OrganizationalStructureService.GetUser();

            if (user != null)
            {
                // First and last name are joined only when both are present, so first name A with
                // last name B gives "A B"; if either is missing, the user's login is returned
                // instead.
                return string.IsNullOrEmpty(user.LastName) || string.IsNullOrEmpty(user.FirstName) ? user.Login : string.Format("{0} {1}", user.FirstName, user.LastName);
            }
            else
            {
                throw new Exception("Błąd pobierania użytkownika");
            }
        }

        private static void SetData(global::Solmeren.OfficeMailbox.Services.OfficeMailboxService.User loggedUser)
        {
            if (loggedUser.IsNotNull())
            {
                // Runs only when at least one name part is present; the separating space is added
                // only when a first name is present.
                if (string.IsNullOrEmpty(loggedUser.FirstName) == false || string.IsNullOrEmpty(loggedUser.LastName) == false)
                {
                    if (string.IsNullOrEmpty(loggedUser.FirstName) == false)
                    {
                        username = loggedUser.FirstName;
                    }
                    if (string.IsNullOrEmpty(loggedUser.LastName) == false)
                    {
                        username = username + (string.IsNullOrEmpty(loggedUser.FirstName) ? "" : " ") + loggedUser.LastName;
                    }
                }
            }
        }
    }
}
