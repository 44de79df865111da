/*
 * A Page subclass with no members of its own; ADMIN_frmModifyRequest derives from it.
 */
using System.Web.UI;

namespace FT.EndUserDetails
{
    public class BasePage : Page
    {
    }
}
