/*
 * Checks the Mutual Fund Details tab, opened with Index=1. A valid nominee is stored as one
 * request, and a second submit is refused while the first is pending. Each minor and nominee rule
 * refuses a submit with its own message and stores nothing, and reset reloads the stored nominee.
 */
using Xunit;

public class MutualFundDetailsTests
{
    [Fact]
    public void SubmitIsStoredAndASecondIsRefusedWhilePending()
    {
        Browser objBrowser = Browser.SignIn("U1003");
        objBrowser.Open("ADMIN/frmModifyUser.aspx?Index=1");
        objBrowser.Click("btnSubmit", "txtNomineeFName", "Sita", "txtNomineeLName", "Rao", "txtNomineeRelation", "Mother",
            "dtNomineeDOB", "10-10-1960", "txtNomineeAddress", "8 Beach Road");
        Assert.Contains("MutualFund Details modify request submitted successfully", objBrowser.Html);
        // Guardian fields left empty are stored as empty strings, the nominee's birth date keeps
        // its dd-MM-yyyy text, and sRequestedBy is the signed-in user.
        Assert.Equal("\t\t\tSita\tRao\tMother\t10-10-1960\tU1003\t\t\t8 Beach Road\t001",
            Browser.Db("SELECT sGuardianFName, sGuardianLName, sGuardianPAN, sNomineeFName, sNomineeLName, sNomineeRelation, sNomineeDOB, sRequestedBy, sGuardianDOB, sGuardianAddress, sNomineeAddress, sStatusCode FROM tblModifyRequest WHERE sUserId = 'U1003' AND sKind = 'MF'"));

        objBrowser.Click("btnSubmit");
        Assert.Contains("Your previous Mutual Fund Details modify request has not been confirmed", objBrowser.Html);
        Assert.True(objBrowser.Disabled("btnSubmit"));
        Assert.Equal("1", Browser.Db("SELECT COUNT(*) FROM tblModifyRequest WHERE sUserId = 'U1003'"));
    }

    [Fact]
    public void MinorAndNomineeRulesAreEnforced()
    {
        // U1006 has no investor birth date, so even an unchanged submit is refused.
        Browser objBrowser = Browser.SignIn("U1006");
        string strConnections = Browser.Db(Browser.OpenConnections);
        objBrowser.Open("ADMIN/frmModifyUser.aspx?Index=1");
        objBrowser.Click("btnSubmit");
        Assert.Contains("Kindly provide Date Of Birth of Investor", objBrowser.Html);

        // U1004 is a minor investor, so the guardian fields are required one at a time: the name
        // first, then the PAN.
        objBrowser = Browser.SignIn("U1004");
        objBrowser.Open("ADMIN/frmModifyUser.aspx?Index=1");
        objBrowser.Click("btnSubmit");
        Assert.Contains("Guardian First Name is mandatory in case of Minor Investor", objBrowser.Html);
        objBrowser.Click("btnSubmit", "txtGuardianFName", "Vikram");
        Assert.Contains("Guardian PAN No is mandatory in case of Minor Investor", objBrowser.Html);

        objBrowser = Browser.SignIn("U1001");
        objBrowser.Open("ADMIN/frmModifyUser.aspx?Index=1");
        // Clearing the relation while a nominee first name is shown triggers the nominee rule.
        objBrowser.Click("btnSubmit", "txtNomineeRelation", "");
        Assert.Contains("Nominee Relation is mandatory in case Nominee First Name is entered.", objBrowser.Html);
        // A recent nominee birth date makes the nominee a minor, so a guardian becomes required.
        objBrowser.Click("btnSubmit", "txtNomineeRelation", "Son", "dtNomineeDOB", "01-01-2020");
        Assert.Contains("Guardian First Name is mandatory in case of minor nominee", objBrowser.Html);
        // The guardian's birth date is also recent, so the guardian counts as a minor and is
        // refused.
        objBrowser.Click("btnSubmit", "txtGuardianFName", "Vikram", "txtGuardianPAN", "ABCDE1234F", "txtGuardianAddress", "1 Fort", "dtGuardianDOB", "01-01-2015");
        Assert.Contains("Guardian can not be a minor", objBrowser.Html);
        Assert.Equal("0", Browser.Db("SELECT COUNT(*) FROM tblModifyRequest WHERE sUserId IN ('U1001', 'U1004', 'U1006')"));
        // Each user signs in afresh, and the connection count must still match the count taken
        // before the first refusal.
        Assert.Equal(strConnections, Browser.Db(Browser.OpenConnections));
    }

    [Fact]
    public void ResetShowsTheStoredDetailsAgain()
    {
        Browser objBrowser = Browser.SignIn("U1001");
        objBrowser.Open("ADMIN/frmModifyUser.aspx?Index=1");
        objBrowser.Click("btnReset", "txtNomineeFName", "Typed, not submitted");
        Assert.Equal("?Index=1", objBrowser.Address.Query);
        Assert.Equal("Ravi", objBrowser.Value("txtNomineeFName"));
    }
}
