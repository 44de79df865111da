using System;
using System.Collections.Specialized;
using FT;
using FT.TradingBL;

// The target of the Modify User page's reset: reads its encrypted parameters and goes back to that page on the tab Index names.
public class ADMIN_frmModifyRequest : FT.EndUserDetails.BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            NameValueCollection objParams = CryptoQueryStringHandler.DecryptQueryStrings(Request.QueryString["q"], "QUERY_STRING_KEY_PLACEHOLDER");
            Response.Redirect("frmModifyUser.aspx?Index=" + Convert.ToInt32(objParams["Index"]), false);
        }
        catch (Exception ex)
        {
            LogWriter.WriteLog("ADMIN/frmModifyRequest.aspx", "Page_Load", ex.ToString());
        }
    }
}
