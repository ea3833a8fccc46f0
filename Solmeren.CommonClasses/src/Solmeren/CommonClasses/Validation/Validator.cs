using System.Text.RegularExpressions;

namespace Solmeren.CommonClasses.Validation
{
    /// <summary>
    /// Checks of values typed by the user. Each check returns whether the value is valid and, when it
    /// is not, a message for the user in message (empty when valid).
    /// </summary>
    public static partial class Validator
    {
        private static readonly Regex postcodeRegex = new Regex(@"^\d{2}-\d{3}$");
        private static readonly Regex emailRegex = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");

        /// <summary>
        /// Polish postcode, two digits, a dash and three digits (e.g. 00-950).
        /// </summary>
        public static bool ValidatePostcode(string postcode, out string message)
        {
            message = string.Empty;
            if (postcode != null && postcodeRegex.IsMatch(postcode))
                return true;
            message = "Kod pocztowy jest nieprawidłowy! Poprawny format to XX-XXX.";
            return false;
        }

        public static bool ValidateEmailAddress(string email, out string message)
        {
            message = string.Empty;
            if (email != null && emailRegex.IsMatch(email.Trim()))
                return true;
            message = "Adres e-mail jest nieprawidłowy!";
            return false;
        }
    }
}
