/*
 * IsBlank is true for null, empty or whitespace text. IsValidEmail trims its input, then needs
 * exactly one "@", a dot after it and no spaces.
 */
using System.Text.RegularExpressions;

namespace FT
{
    public static class Validation
    {
        public static bool IsBlank(string strText)
        {
            return string.IsNullOrWhiteSpace(strText);
        }

        public static bool IsValidEmail(string strText)
        {
            return Regex.IsMatch(strText.Trim(), @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }
    }
}
