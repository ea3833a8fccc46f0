using System.Linq;

namespace Legislator.UI.Controllers
{
    /// <summary>
    /// The user details that the directory account gives to the editor settings.
    /// </summary>
    public class DirectoryAccountModel
    {
        public string DisplayName { get; set; }

        public string PhoneNumber { get; set; }

        public string Department { get; set; }

        public string Position { get; set; }

        /// <summary>
        /// The first letters of the words of the display name.
        /// </summary>
        public string Initials
        {
            get
            {
                return string.Concat((DisplayName ?? string.Empty).Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries).Select(x => x[0]));
            }
        }
    }
}
