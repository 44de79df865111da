/*
 * Reads feature switches from appSettings on every access. Only the exact value "ON" counts as
 * true, so "on" or a missing key gives false.
 */
using System.Configuration;

namespace FT.GenericBL
{
    public static class GenericConfigManager
    {
        public static bool MF_ACTIVE_STATUS
        {
            get { return ConfigurationManager.AppSettings["MF_ACTIVE_STATUS"] == "ON"; }
        }

        public static bool IPO_ACTIVE_STATUS
        {
            get { return ConfigurationManager.AppSettings["IPO_ACTIVE_STATUS"] == "ON"; }
        }
    }
}
