using System.Web;

namespace ASP
{
    /// <summary>
    /// Application class with no handlers of its own.
    /// </summary>
    public class global_asax : HttpApplication
    {
    }
}
