/*
 * ConvertToNormalDate turns a date field's dd-MM-yyyy text into dd/MM/yyyy. Blank input gives "",
 * other layouts throw FormatException, and null throws.
 */
using System;
using System.Globalization;

namespace MFComp
{
    public static class Utils
    {
        public static string ConvertToNormalDate(string strDate)
        {
            if (strDate.Trim() == "")
            {
                return "";
            }
            return DateTime.ParseExact(strDate.Trim(), "dd-MM-yyyy", CultureInfo.InvariantCulture).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
        }
    }
}
