/*
 * Appends a tab-separated line (local time, page, method, message) to the file named by the
 * LOG_FILE setting. The lock stops this process's writers from interleaving, and the folder is
 * created first if it is missing.
 */
using System;
using System.Configuration;
using System.IO;
using System.Web.Hosting;

namespace FT
{
    public static class LogWriter
    {
        private static readonly object objLock = new object();

        public static void WriteLog(string strPage, string strMethod, string strMessage)
        {
            string strPath = HostingEnvironment.MapPath(ConfigurationManager.AppSettings["LOG_FILE"]);
            lock (objLock)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(strPath));
                File.AppendAllText(strPath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + strPage + "\t" + strMethod + "\t" + strMessage + Environment.NewLine);
            }
        }
    }
}
