/*
 * Drives the Contact Details tab as signed-in users and checks both the page text and the rows in
 * tblModifyRequest. A submit stores one request and blocks a second while it is pending. Wrong
 * entries store nothing, and reset reloads the stored details.
 */
using Xunit;

public class ContactDetailsTests
{
    [Fact]
    public void SubmitIsStoredAndASecondIsRefusedWhilePending()
    {
        Browser objBrowser = Browser.SignIn("U1002");
        // Counted before submitting and compared at the end, so that neither request leaves a
        // database connection open.
        string strConnections = Browser.Db(Browser.OpenConnections);
        // usrContact$ddlState is spelled out because the page holds another ddlState, and a bare
        // suffix would match both.
        objBrowser.Click("btnSubmitCD", "txtMobile", "9845099999", "txtAdd3", "Near Park", "usrContact$ddlState", "Karnataka", "ddlLocation", "03");
        Assert.Contains("Contact Details modify request submitted successfully", objBrowser.Html);
        // Fields that were not typed keep the values the page showed, such as the first address
        // line and the city, so the row mixes typed and shown values.
        Assert.Equal("2\t4 MG Road\tNear Park\tIndia\tKarnataka\tBengaluru\t560001\t9845099999\tkiran@example.com\t03\t01\tKA\t01\t001",
            Browser.Db("SELECT nAccountChange, sAddress1, sAddress3, sCountry, sState, sCity, sPIN, sMobile, sEmail, sMasterLCode, sMasterOCode, sMasterSCode, sMasterTSCode, sStatusCode FROM tblModifyRequest WHERE sUserId = 'U1002' AND sKind = 'C'"));

        objBrowser.Click("btnSubmitCD");
        Assert.Contains("Your previous Contact Details modify request has not been confirmed", objBrowser.Html);
        Assert.True(objBrowser.Disabled("btnSubmitCD"));
        Assert.Equal("1", Browser.Db("SELECT COUNT(*) FROM tblModifyRequest WHERE sUserId = 'U1002'"));
        Assert.Equal(strConnections, Browser.Db(Browser.OpenConnections));
    }

    [Fact]
    public void WrongEntriesAreRefusedWithTheirMessage()
    {
        Browser objBrowser = Browser.SignIn("U1001");
        objBrowser.Click("btnSubmitCD", "txtMobile", "98200");
        Assert.Contains("Please enter valid Mobile No", objBrowser.Html);
        objBrowser.Click("btnSubmitCD", "txtMobile", "9820012345", "txtEmail", " ");
        Assert.Contains("Please enter Email Id", objBrowser.Html);
        objBrowser.Click("btnSubmitCD", "txtEmail", "asha.example.com");
        Assert.Contains("Please enter a valid Email Id", objBrowser.Html);
        Assert.Equal("0", Browser.Db("SELECT COUNT(*) FROM tblModifyRequest WHERE sUserId = 'U1001'"));
    }

    [Fact]
    public void ResetShowsTheStoredDetailsAgain()
    {
        Browser objBrowser = Browser.SignIn("U1001");
        // Address is the page the redirects end on, here the modify page's Contact Details tab.
        objBrowser.Click("btnResetCD", "txtAdd1", "Typed, not submitted");
        Assert.Equal("?Index=0", objBrowser.Address.Query);
        Assert.Equal("12 Hill Road", objBrowser.Value("txtAdd1"));
    }
}
