/*
 * Checks what the modify page shows. The Contact Details tab holds the signed-in user's stored
 * details and codes, and the Mutual Fund Details tab opens with Index=1 or through its menu item.
 * A tab with a pending request shows a notice and disabled buttons. Only the tab being shown has
 * its fields rendered.
 */
using Xunit;

public class ModifyUserPageTests
{
    [Fact]
    public void OpensWithTheUsersDetailsAndCodesSelected()
    {
        Browser objBrowser = Browser.SignIn("U1001");
        Assert.EndsWith("/ADMIN/frmModifyUser.aspx", objBrowser.Address.AbsolutePath);
        Assert.Contains(">U1001</span>", objBrowser.Html);
        Assert.Contains(">G1</span>", objBrowser.Html);
        Assert.Equal("12 Hill Road", objBrowser.Value("txtAdd1"));
        Assert.Equal("asha@example.com", objBrowser.Value("txtEmail"));
        Assert.Contains("<option value=\"Maharashtra\">", objBrowser.Html);
        // Value gives the option a list marks as selected, or its first option when none is
        // marked.
        Assert.Equal("02", objBrowser.Value("ddlOccupation"));
        Assert.Equal("01", objBrowser.Value("ddlTaxStatus"));
        // cphMain$ddlState holds codes such as MH, unlike the contact control's list of state
        // names.
        Assert.Equal("MH", objBrowser.Value("cphMain$ddlState"));
        Assert.Equal("01", objBrowser.Value("ddlLocation"));
        Assert.DoesNotContain("has not been confirmed", objBrowser.Html);
        // The navigator panel is hidden on this page, so its id never reaches the HTML.
        Assert.DoesNotContain("pnlNavigator", objBrowser.Html);
        Assert.DoesNotContain("txtGuardianFName", objBrowser.Html);

        objBrowser.Open("ADMIN/frmModifyUser.aspx?Index=1");
        Assert.Equal("Ravi", objBrowser.Value("txtNomineeFName"));
        Assert.Equal("01-02-1978", objBrowser.Value("dtNomineeDOB"));
        Assert.Equal("12 Hill Road, Mumbai", objBrowser.Value("txtNomineeAddress"));
        Assert.DoesNotContain("txtAdd1", objBrowser.Html);
    }

    [Fact]
    public void MenuSwitchesBetweenTheTabs()
    {
        Browser objBrowser = Browser.SignIn("U1001");
        objBrowser.ClickMenu("Mutual Fund Details");
        Assert.Contains("txtGuardianFName", objBrowser.Html);
        Assert.DoesNotContain("txtAdd1", objBrowser.Html);
        objBrowser.ClickMenu("Contact Details");
        Assert.Equal("12 Hill Road", objBrowser.Value("txtAdd1"));
        Assert.DoesNotContain("txtGuardianFName", objBrowser.Html);
    }

    [Fact]
    public void PendingRequestShowsTheNoticeAndDisablesItsButtons()
    {
        // U1005's pending request is for Mutual Fund Details only, so the contact submit button
        // stays enabled.
        Browser objBrowser = Browser.SignIn("U1005");
        Assert.False(objBrowser.Disabled("btnSubmitCD"));
        objBrowser.Open("ADMIN/frmModifyUser.aspx?Index=1");
        Assert.Contains("Your previous MutualFund Details modify request has not been confirmed", objBrowser.Html);
        Assert.True(objBrowser.Disabled("btnSubmit"));
        Assert.True(objBrowser.Disabled("btnReset"));
    }
}
