using System.Text.RegularExpressions;

namespace COLSTray
{
    public static class EMailValidator
    {
        /// <summary>
        /// A name, one '@' and a domain with at least one dot, with no spaces anywhere.
        /// </summary>
        public static bool IsValid(string email)
        {
            return Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }
    }
}
