/*
 * Configuration and date helpers: SetUserInfo builds a UserInfo whose only field is the WEBADMIN
 * connection string from config, and ConvertToDateTime trims and parses day/month/year text.
 */
using System;
using System.Configuration;
using System.Globalization;

namespace FT.GenericBL
{
    public static class CommonMethods
    {
        public static UserInfo SetUserInfo(string strUserId)
        {
            UserInfo objUserInfo = new UserInfo();
            objUserInfo.WEBADMINConString = ConfigurationManager.ConnectionStrings["WEBADMIN"].ConnectionString;
            return objUserInfo;
        }

        public static DateTime ConvertToDateTime(string strDate)
        {
            return DateTime.ParseExact(strDate.Trim(), "dd/MM/yyyy", CultureInfo.InvariantCulture);
        }
    }
}
