/*
 * Master page whose DisplayNavigator hides or shows pnlNavigator; a hidden panel is not rendered
 * at all.
 */
using System.Web.UI;
using System.Web.UI.WebControls;

public class UserMaster : MasterPage
{
    protected Panel pnlNavigator;

    public bool DisplayNavigator
    {
        get { return pnlNavigator.Visible; }
        set { pnlNavigator.Visible = value; }
    }
}
