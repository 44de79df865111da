/*
 * Carries the WEBADMIN connection string that CommonMethods.SetUserInfo fills in.
 */
namespace FT.GenericBL
{
    public class UserInfo
    {
        public string WEBADMINConString;
    }
}
