/*
 * Serves a page where the signed-in user views their contact and mutual fund details and files
 * modify requests for them. On first load, Page_Load picks the active tab from the Index query
 * value and fills four lookup dropdowns. ViewDetails and ViewAdditionalContactDetails then read
 * the user's record by the UserID and GroupId held in session and pre-select those dropdowns, so
 * the fills must run first. Each submit button re-checks through stp_GetModifyUserStatus whether
 * an earlier request of the same kind is still pending (status "001"); if not, it validates the
 * inputs and executes a modify-request procedure built as a SQL string. The reset buttons redirect
 * to frmModifyRequest.aspx with an encrypted query string carrying the user, group and tab index.
 * Every event handler catches its own exceptions and writes them to LogWriter instead of letting
 * them reach the page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using FT;
using FT.GenericBL;
using FT.iNetNet;
using FT.TradingBL;
using GenericDBManipulation;
/// <summary>
/// Code-behind for the page; the protected fields bind to the server controls with the same IDs in
/// the markup, and the hidden inputs carry values to the browser and back across postbacks.
/// </summary>
public class ADMIN_frmModifyUser : FT.EndUserDetails.BasePage
{
    #region Controls
    /// <summary>
    /// Set on first load to today's date formatted dd-MM-yyyy and sent to the browser with the
    /// page.
    /// </summary>
    protected HtmlInputHidden hidDate;
    /// <summary>
    /// Passed to InsertContactDetails on contact submit; this class never assigns it, so it holds
    /// whatever value is posted back.
    /// </summary>
    protected HtmlInputHidden hidSoleAppId;
    protected HtmlInputHidden hid2ndAppId;
    protected HtmlInputHidden hid3rdAppId;
    protected HtmlInputHidden hidBankBranchId;
    protected HtmlInputHidden hidBnkId;
    /// <summary>
    /// Set to "I" on first load.
    /// </summary>
    protected HtmlInputHidden hidBnkEdit;
    /// <summary>
    /// Cleared on first load, then filled from the nCategory column of the user's record in
    /// ViewDetails.
    /// </summary>
    protected HtmlInputHidden hidODINCategory;
    protected HtmlInputHidden hidModReqId;
    /// <summary>
    /// Holds the investor's date of birth from the SADOB column; because it round-trips through the
    /// browser, ValidationsForMFDetails can read it on a later postback without querying the
    /// database again.
    /// </summary>
    protected HtmlInputHidden hidDOB;
    /// <summary>
    /// "ON" or "OFF" from GenericConfigManager.MF_ACTIVE_STATUS; "OFF" also removes the mutual fund
    /// menu item and hides tbMFDetails.
    /// </summary>
    protected HtmlInputHidden hidMF;
    /// <summary>
    /// "ON" or "OFF" from GenericConfigManager.IPO_ACTIVE_STATUS.
    /// </summary>
    protected HtmlInputHidden hidIPO;
    protected FTWebControl.FTWebLiteral FTWebLiteral1;
    protected HtmlTableCell tdpagetitle;
    protected FTWebControl.FTWebLiteral FTWebLiteral2;
    protected Label lblUserId;
    protected FTWebControl.FTWebLiteral FTWebLiteral3;
    protected Label lblGroupId;
    /// <summary>
    /// Tab menu; MnuModifyUser_MenuItemClick parses each item's Value as a MultiView view index.
    /// </summary>
    protected Menu MnuModifyUser;
    /// <summary>
    /// User control holding the address, phone, fax and email fields, read and written through its
    /// text properties and focus flags.
    /// </summary>
    protected UserControls_ContactDetails usrContact;
    protected FTWebControl.FTWebLiteral FTWebLiteral25;
    protected FTWebControl.FTWebLiteral FTWebLiteral4;
    protected DropDownList ddlOccupation;
    protected FTWebControl.FTWebLiteral FTWebLiteral5;
    protected DropDownList ddlTaxStatus;
    protected FTWebControl.FTWebLiteral FTWebLiteral6;
    protected DropDownList ddlState;
    protected FTWebControl.FTWebLiteral FTWebLiteral7;
    protected DropDownList ddlLocation;
    protected HtmlTable tbMFDetails;
    protected FTWebControl.FTWebButton btnSubmitCD;
    protected FTWebControl.FTWebButton btnResetCD;
    protected HtmlTableCell tdContactDetails;
    protected View vContactDetails;
    protected FTWebControl.FTWebLiteral FTWebLiteral18;
    protected FTWebControl.FTWebLiteral FTWebLiteral19;
    protected FTWebControl.FTWebLiteral FTWebLiteral20;
    protected FTWebControl.FTWebLiteral FTWebLiteral8;
    protected TextBox txtGuardianFName;
    protected FTWebControl.FTWebLiteral FTWebLiteral9;
    protected TextBox txtGuardianLName;
    protected FTWebControl.FTWebLiteral FTWebLiteral10;
    protected TextBox txtGuardianPAN;
    protected FTWebControl.FTWebLiteral FTWebLiteral11;
    protected DateTimePicker dtGuardianDOB;
    protected FTWebControl.FTWebLiteral FTWebLiteral12;
    protected TextBox txtGuardianAddress;
    protected FTWebControl.FTWebLiteral FTWebLiteral21;
    protected FTWebControl.FTWebLiteral FTWebLiteral13;
    protected TextBox txtNomineeFName;
    protected FTWebControl.FTWebLiteral FTWebLiteral14;
    protected TextBox txtNomineeLName;
    protected FTWebControl.FTWebLiteral FTWebLiteral15;
    protected TextBox txtNomineeRelation;
    protected FTWebControl.FTWebLiteral FTWebLiteral16;
    protected DateTimePicker dtNomineeDOB;
    protected FTWebControl.FTWebLiteral FTWebLiteral17;
    protected TextBox txtNomineeAddress;
    protected FTWebControl.FTWebButton btnSubmit;
    protected FTWebControl.FTWebButton btnReset;
    protected HtmlTableCell tdMutualFundDetails;
    protected View vMFDetails;
    /// <summary>
    /// Switched between the contact view and the mutual fund view by SetActiveViewIndex and the
    /// menu click handler.
    /// </summary>
    protected MultiView MVModifyUser;
    protected Panel pnlcover;
    protected HtmlTableCell tdMenu;
    protected HtmlTableCell Td1;
    #endregion

    #region Page Load
    #region "Protected Property"
    /// <summary>
    /// Typed access to the request's profile; the cast throws if the profile is not a
    /// DefaultProfile.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }
    /// <summary>
    /// Typed access to the application object; the cast throws if it is not the site's global_asax
    /// class.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }
    #endregion
    /// <summary>
    /// Hides Page.Master with a typed version so UserMaster members such as DisplayNavigator can be
    /// set; under a master of another type the cast throws.
    /// </summary>
    public UserMaster Master
    {
        get
        {
            return (UserMaster)base.Master;
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // Runs on every request, postbacks included, so the navigator stays hidden and the PAN
            // keypress filter is always attached.
            Master.DisplayNavigator = false;
            this.txtGuardianPAN.Attributes.Add("onkeypress", "javascript:return Text_NumAlphaKeyPress(event);");
            // Loading runs only on the first request; on postback the controls keep their posted
            // and view-state values, and refilling them here would overwrite what the user typed.
            if (!this.Page.IsPostBack)
            {
                int iActiveIndex = 0;
                hidODINCategory.Value = "";
                hidBnkEdit.Value = "I";
                tdContactDetails.InnerHtml = "";
                tdMutualFundDetails.InnerHtml = "";
                // A non-numeric Index makes Convert.ToInt32 throw, which jumps to the catch below
                // and skips all remaining loading, so the page renders without user data.
                if (Request.QueryString["Index"] != null && Request.QueryString["Index"].ToString().Trim() != "")
                {
                    iActiveIndex = Convert.ToInt32(Request.QueryString["Index"].ToString());
                }
                this.SetActiveViewIndex(iActiveIndex);
                hidDate.Value = DateTime.Now.ToString("dd-MM-yyyy");
                string strUserId = "";
                string strGroupId = "";
                // A missing session value throws here and ends loading the same way, through the
                // catch.
                strUserId = this.Session["UserID"].ToString();
                strGroupId = this.Session["GroupId"].ToString();
                // The four fills must come before ViewAdditionalContactDetails, which selects
                // values in these lists.
                FillOccupationCombo();
                FillLocationCombo();
                FillTaxstatusCombo();
                FillStateCombo();
                hidMF.Value = "OFF";
                hidIPO.Value = "OFF";
                if (GenericConfigManager.MF_ACTIVE_STATUS)
                {
                    hidMF.Value = "ON";
                }
                if (GenericConfigManager.IPO_ACTIVE_STATUS)
                {
                    hidIPO.Value = "ON";
                }
                // The menu item is removed after SetActiveViewIndex has run, so that method's item
                // index refers to the full menu.
                if (hidMF.Value.Trim() == "OFF")
                {
                    MnuModifyUser.Items.Remove(MnuModifyUser.Items[1]);
                    this.MnuModifyUser.Width = Unit.Pixel(250);
                    tbMFDetails.Style.Add("display", "none");
                }
                ViewDetails(strUserId, strGroupId);
                ViewAdditionalContactDetails(strUserId);
            }
        }
        catch (Exception ex)
        {
            LogWriter.WriteLog("ADMIN/frmModifyUser.aspx", "Page_Load", ex.ToString().Trim());
        }
    }
    #endregion
    #region Private Methods

    #region SetActiveViewIndex
    /// <summary>
    /// Maps a tab index to a menu item and a view and sets focus for it: index 0 focuses the first
    /// address line and index 1 the guardian first name. The menu item equals the view index except
    /// for 2, which selects menu item 1 while showing view 2; for example Index=2 highlights the
    /// second tab but shows the third view. A negative index or one past the menu or view count
    /// throws, and the catch only logs it.
    /// </summary>
    private void SetActiveViewIndex(int iActiveIndex)
    {
        try
        {
            int iIndex = iActiveIndex;
            if (iActiveIndex == 0)
            {
                usrContact.FocusAddress1 = true;
            }
            else if (iActiveIndex == 1)
            {
                txtGuardianFName.Focus();
            }
            if (iActiveIndex == 2)
            {
                iIndex = iActiveIndex - 1;
            }
            this.MnuModifyUser.Items[iIndex].Selected = true;
            this.MVModifyUser.ActiveViewIndex = iActiveIndex;
        }
        catch (Exception ex)
        {
            LogWriter.WriteLog("ADMIN/frmModifyUser.aspx", "SetActiveViewIndex", ex.ToString());
        }
    }
    #endregion

    #region GetQueryStringDetails
    /// <summary>
    /// Reads UserId and GroupId from the query string, trimmed; both stay empty unless both keys
    /// are present. Returns false only when reading throws, so true does not mean values were
    /// found.
    /// </summary>
    private bool GetQueryStringDetails(out string strUserId, out string strGroupId)
    {
        strUserId = "";
        strGroupId = "";
        try
        {
            if (Request.QueryString["UserId"] != null && Request.QueryString["GroupId"] != null)
            {
                strUserId = Request.QueryString["UserId"].Trim();
                strGroupId = Request.QueryString["GroupId"].Trim();
            }
            return true;
        }
        catch (Exception ex)
        {
            LogWriter.WriteLog("ADMIN/frmModifyUser.aspx", "GetQueryStringDetails", ex.ToString());
            return false;
        }
    }
    #endregion

    #region MnuModifyUser_MenuItemClick
    /// <summary>
    /// The item's Value is used directly as the view index, so each item's value must match its
    /// view's position rather than its place in the menu; this keeps the mapping right after the
    /// mutual fund item is removed. A non-numeric value throws and is logged, and views other than
    /// 0 and 1 get no focus change.
    /// </summary>
    protected void MnuModifyUser_MenuItemClick(object sender, MenuEventArgs e)
    {
        try
        {
            int iIndex = Convert.ToInt32(e.Item.Value);
            MVModifyUser.ActiveViewIndex = iIndex;
            switch (iIndex)
            {
                case 0:
                    usrContact.FocusAddress1 = true;
                    break;
                case 1:
                    txtGuardianFName.Focus();
                    break;
            }
        }
        catch (Exception ex)
        {
            LogWriter.WriteLog("ADMIN/frmModifyUser.aspx", "MnuNewUserReg_MenuItemClick", ex.ToString().Trim());
        }
    }
    #endregion

    #region Fill Dropdowns

    #region FillOccupationCombo
    /// <summary>
    /// Loads occupation codes and descriptions from stp_GetOccupationMasterDetails into
    /// ddlOccupation, then puts a "Select" item with value "0" at the top. The placeholder is added
    /// even when the query reports an error or returns no rows, so only an exception leaves the
    /// list without it. InsertContactDetails treats "0" as no choice and sends an empty string.
    /// </summary>
    private void FillOccupationCombo()
    {
        try
        {
            string strQuery = "";
            int intErrNumber = 0;
            string strErrMsg = "";
            strQuery = "Exec stp_GetOccupationMasterDetails ";
            DataTable dtResult = new DataTable();
            // The connection string comes from SetUserInfo for the session user; a missing session
            // value throws and is logged by the catch.
            DataFetcher objData = new DataFetcher(CommonMethods.SetUserInfo(this.Session["UserID"].ToString()).WEBADMINConString);
            dtResult = objData.ExecuteTable(strQuery, ref intErrNumber, ref strErrMsg, 0);
            // A non-zero error number logs the returned message and leaves the list holding only
            // the placeholder.
            if (intErrNumber == 0)
            {
                if (dtResult.Rows.Count > 0)
                {
                    this.ddlOccupation.DataSource = dtResult;
                    this.ddlOccupation.DataValueField = "sMasterOccupationCode";
                    this.ddlOccupation.DataTextField = "sMasterOccupationDesc";
                    this.ddlOccupation.DataBind();
                }
            }
            else
            {
                FT.LogWriter.WriteLog("ADMIN/frmModifyUser.aspx", "FillOccupationCombo", strErrMsg.Trim());
            }
            // The connection is closed before the placeholder is added, since that step needs no
            // database.
            objData.CloseConnection();
            ListItem liOccu = new ListItem();
            liOccu.Value = "0";
            liOccu.Text = "Select";
            // Inserted after DataBind because binding replaces the list's items and would drop an
            // item added earlier.
            ddlOccupation.Items.Insert(0, liOccu);
        }
        catch (Exception ex)
        {
            FT.LogWriter.WriteLog("ADMIN/frmModifyUser.aspx", "FillOccupationCombo", ex.ToString());
        }
    }
    #endregion

    #region FillLocationCombo
    /// <summary>
    /// Same pattern as FillOccupationCombo for the location list, using
    /// stp_GetLocationMasterDetails and the sMasterLocationCode/sMasterLocationDesc columns.
    /// </summary>
    private void FillLocationCombo()
    {
        try
        {
            string strQuery = "";
            int intErrNumber = 0;
            string strErrMsg = "";
            strQuery = "Exec stp_GetLocationMasterDetails ";
            DataTable dtResult = new DataTable();
            DataFetcher objData = new DataFetcher(CommonMethods.SetUserInfo(this.Session["UserID"].ToString()).WEBADMINConString);
            dtResult = objData.ExecuteTable(strQuery, ref intErrNumber, ref strErrMsg, 0);
            if (intErrNumber == 0)
            {
                if (dtResult.Rows.Count > 0)
                {
                    this.ddlLocation.DataSource = dtResult;
                    this.ddlLocation.DataValueField = "sMasterLocationCode";
                    this.ddlLocation.DataTextField = "sMasterLocationDesc";
                    this.ddlLocation.DataBind();
                }
            }
            else
            {
                FT.LogWriter.WriteLog("ADMIN/frmModifyUser.aspx", "FillLocationCombo", strErrMsg.Trim());
            }
            objData.CloseConnection();
            ListItem liLocation = new ListItem();
            liLocation.Value = "0";
            liLocation.Text = "Select";
            ddlLocation.Items.Insert(0, liLocation);
        }
        catch (Exception ex)
        {
            FT.LogWriter.WriteLog("ADMIN/frmModifyUser.aspx", "FillLocationCombo", ex.ToString());
        }
    }
    #endregion

    #region FillTaxstatusCombo
    /// <summary>
    /// Same pattern as FillOccupationCombo for the tax status list, using
    /// stp_GetTaxStatusMasterDetails.
    /// </summary>
    private void FillTaxstatusCombo()
    {
        try
        {
            string strQuery = "";
            int intErrNumber = 0;
            string strErrMsg = "";
            strQuery = "Exec stp_GetTaxStatusMasterDetails ";
            DataTable dtResult = new DataTable();
            DataFetcher objData = new DataFetcher(CommonMethods.SetUserInfo(this.Session["UserID"].ToString()).WEBADMINConString);
            dtResult = objData.ExecuteTable(strQuery, ref intErrNumber, ref strErrMsg, 0);
            if (intErrNumber == 0)
            {
                if (dtResult.Rows.Count > 0)
                {
                    this.ddlTaxStatus.DataSource = dtResult;
                    this.ddlTaxStatus.DataValueField = "sMasterTaxStatusCode";
                    this.ddlTaxStatus.DataTextField = "sMasterTaxStatusDesc";
                    this.ddlTaxStatus.DataBind();
                }
            }
            else
            {
                FT.LogWriter.WriteLog("ADMIN/frmModifyUser.aspx", "FillTaxstatusCombo", strErrMsg.Trim());
            }
            objData.CloseConnection();
            ListItem liTaxStatus = new ListItem();
            liTaxStatus.Value = "0";
            liTaxStatus.Text = "Select";
            ddlTaxStatus.Items.Insert(0, liTaxStatus);
        }
        catch (Exception ex)
        {
            FT.LogWriter.WriteLog("ADMIN/frmModifyUser.aspx", "FillTaxstatusCombo", ex.ToString());
        }
    }
    #endregion

    #region FillStateCombo
    /// <summary>
    /// Same pattern as FillOccupationCombo for the page's own state list, filled from
    /// stp_GetStateMasterDetails; it is separate from the state list inside usrContact.
    /// </summary>
    private void FillStateCombo()
    {
        try
        {
            string strQuery = "";
            int intErrNumber = 0;
            string strErrMsg = "";
            strQuery = "Exec stp_GetStateMasterDetails ";
            DataTable dtResult = new DataTable();
            DataFetcher objData = new DataFetcher(CommonMethods.SetUserInfo(this.Session["UserID"].ToString()).WEBADMINConString);
            dtResult = objData.ExecuteTable(strQuery, ref intErrNumber, ref strErrMsg, 0);
            if (intErrNumber == 0)
            {
                if (dtResult.Rows.Count > 0)
                {
                    this.ddlState.DataSource = dtResult;
                    this.ddlState.DataValueField = "sMasterStateCode";
                    this.ddlState.DataTextField = "sMasterStateDesc";
                    this.ddlState.DataBind();
                }
            }
            else
            {
                FT.LogWriter.WriteLog("ADMIN/frmModifyUser.aspx", "FillStateCombo", strErrMsg.Trim());
            }
            objData.CloseConnection();
            ListItem liState = new ListItem();
            liState.Value = "0";
            liState.Text = "Select";
            ddlState.Items.Insert(0, liState);
        }
        catch (Exception ex)
        {
            FT.LogWriter.WriteLog("ADMIN/frmModifyUser.aspx", "FillStateCombo", ex.ToString());
        }
    }
    #endregion
    #endregion

    #region ViewDetails
    /// <summary>
    /// Loads the user's record with stp_GetUserDetails and copies its first row into the contact
    /// control, the guardian and nominee fields and the hidden DOB and category inputs. It then
    /// runs stp_GetModifyUserStatus twice, with "C" for contact and "MF" for mutual fund, and
    /// disables the matching submit and reset buttons when the status is "001". The status checks
    /// run only when the first query returned error number 0. The finally block closes the
    /// DataFetcher if it is still connected.
    /// </summary>
    private void ViewDetails(string strUserID, string strGroupID)
    {
        DataFetcher objData = null;
        try
        {
            string strConString = CommonMethods.SetUserInfo(this.Session["UserID"].ToString()).WEBADMINConString;
            string strResult = "";
            string strQuery = "";
            int intErrNumber = 0;
            DataSet dsResult = new DataSet();
            objData = new DataFetcher(strConString);
            // Single quotes in the ids are doubled so each value stays inside its quoted literal;
            // for example abc'd is sent as abc''d.
            strQuery = "Exec stp_GetUserDetails '" + strUserID.Trim().Replace("'", "''") + "','" + strGroupID.Trim().Replace("'", "''") + "'";
            dsResult = objData.ExecuteDataSet(strQuery, ref intErrNumber, ref strResult);
            objData.CloseConnection();
            if (intErrNumber == 0)
            {
                // Expects at least one table in the result; an empty first table leaves every
                // field blank but still runs the status checks.
                if (dsResult.Tables[0].Rows.Count > 0)
                {
                    lblUserId.Text = dsResult.Tables[0].Rows[0]["sUserId"].ToString();
                    lblGroupId.Text = dsResult.Tables[0].Rows[0]["sGroupId"].ToString();
                    hidDOB.Value = dsResult.Tables[0].Rows[0]["SADOB"].ToString();
                    this.usrContact.Add1Text = dsResult.Tables[0].Rows[0]["sAddress1"].ToString();
                    this.usrContact.Add2Text = dsResult.Tables[0].Rows[0]["sAddress2"].ToString();
                    this.usrContact.Add3Text = dsResult.Tables[0].Rows[0]["sAddress3"].ToString();
                    this.usrContact.CountryText = dsResult.Tables[0].Rows[0]["sCountry"].ToString();
                    // Called after CountryText has been assigned and before CityText.
                    this.usrContact.FillStateCombo();
                    this.usrContact.CityText = dsResult.Tables[0].Rows[0]["sCity"].ToString();
                    this.usrContact.PinText = dsResult.Tables[0].Rows[0]["sPIN"].ToString();
                    this.usrContact.PhoneText = dsResult.Tables[0].Rows[0]["sPhoneNo"].ToString();
                    this.usrContact.PhoneOffText = dsResult.Tables[0].Rows[0]["sPhoneNoOff"].ToString();
                    this.usrContact.MobileText = dsResult.Tables[0].Rows[0]["sMobile"].ToString();
                    this.usrContact.FaxText = dsResult.Tables[0].Rows[0]["sFax"].ToString();
                    this.usrContact.FaxOffText = dsResult.Tables[0].Rows[0]["sFaxOff"].ToString();
                    this.usrContact.EmailText = dsResult.Tables[0].Rows[0]["sEmail"].ToString();
                    this.txtGuardianFName.Text = dsResult.Tables[0].Rows[0]["sGuardianFName"].ToString();
                    this.txtGuardianLName.Text = dsResult.Tables[0].Rows[0]["sGuardianLName"].ToString();
                    this.txtGuardianPAN.Text = dsResult.Tables[0].Rows[0]["sGuardianPAN"].ToString();
                    this.dtGuardianDOB.Text = dsResult.Tables[0].Rows[0]["sGuardianDOB"].ToString();
                    this.txtGuardianAddress.Text = dsResult.Tables[0].Rows[0]["sGuardianAddress"].ToString();
                    this.txtNomineeFName.Text = dsResult.Tables[0].Rows[0]["sNomineeFName"].ToString();
                    this.txtNomineeLName.Text = dsResult.Tables[0].Rows[0]["sNomineeLName"].ToString();
                    this.txtNomineeRelation.Text = dsResult.Tables[0].Rows[0]["sNomineeRelation"].ToString();
                    this.dtNomineeDOB.Text = dsResult.Tables[0].Rows[0]["sNomineeDOB"].ToString();
                    this.txtNomineeAddress.Text = dsResult.Tables[0].Rows[0]["sNomineeAddress"].ToString();
                    hidODINCategory.Value = dsResult.Tables[0].Rows[0]["nCategory"].ToString();
                }
                // The error variables are reset because they are passed by ref and still hold the
                // previous call's values.
                strResult = "";
                strQuery = "";
                intErrNumber = 0;
                strQuery = "Exec stp_GetModifyUserStatus '" + strUserID.Trim().Replace("'", "''") + "', '" + strGroupID.Trim().Replace("'", "''") + "','C'";
                DataTable dtRequestStatus = new DataTable();
                dtRequestStatus = objData.ExecuteTable(strQuery, ref intErrNumber, ref strResult, 0);
                if (intErrNumber == 0 && dtRequestStatus.Rows.Count > 0)
                {
                    string strCode = Convert.ToString(dtRequestStatus.Rows[0]["sStatusCode"]);
                    // "001" marks a request that has not been confirmed yet; the message and the
                    // disabled buttons keep a second request of that kind from being filed from
                    // this page.
                    if (strCode.Trim() == "001")
                    {
                        this.tdContactDetails.InnerHtml = "<font color='red'>Your previous Contact Details modify request has not been confirmed. Try again later.</font>";
                        this.btnSubmitCD.Enabled = false;
                        this.btnResetCD.Enabled = false;
                    }
                }
                dtRequestStatus.Dispose();
                strResult = "";
                strQuery = "";
                intErrNumber = 0;
                // Same check for mutual fund requests, which controls the MF view's submit and
                // reset buttons.
                strQuery = "Exec stp_GetModifyUserStatus '" + strUserID.Trim().Replace("'", "''") + "', '" + strGroupID.Trim().Replace("'", "''") + "','MF'";
                DataTable dtMF = new DataTable();
                dtMF = objData.ExecuteTable(strQuery, ref intErrNumber, ref strResult, 0);
                if (intErrNumber == 0 && dtMF.Rows.Count > 0)
                {
                    string strCode = Convert.ToString(dtMF.Rows[0]["sStatusCode"]);
                    if (strCode.Trim() == "001")
                    {
                        this.tdMutualFundDetails.InnerHtml = "<font color='red'>Your previous MutualFund Details modify request has not been confirmed. Try again later.</font>";
                        this.btnSubmit.Enabled = false;
                        this.btnReset.Enabled = false;
                    }
                }
                dtMF.Dispose();
            }
            else
            {
                FT.LogWriter.WriteLog("ADMIN/frmModifyUser.aspx", "ViewDetails", strResult.Trim());
            }
            dsResult.Dispose();
        }
        catch (Exception ex)
        {
            FT.LogWriter.WriteLog("ADMIN/frmModifyUser.aspx", "ViewDetails", ex.ToString());
        }
        finally
        {
            if (objData != null && objData.IsConnected)
            {
                objData.CloseConnection();
            }
        }
    }
    #endregion

    #region ViewAdditionalContactDetails
    /// <summary>
    /// Reads the user's master codes for occupation, tax status, state and location with
    /// stp_GetAdditionalContactDetails and selects them in the four dropdowns, which the Fill
    /// methods must already have filled. An empty code, or no row at all, selects index 0, the
    /// "Select" placeholder. A code that is not in a list makes the SelectedValue setter throw; the
    /// catch logs it, and the remaining dropdowns keep their current selection.
    /// </summary>
    private void ViewAdditionalContactDetails(string strUserID)
    {
        DataFetcher objData = null;
        try
        {
            string strConString = CommonMethods.SetUserInfo(this.Session["UserID"].ToString()).WEBADMINConString;
            string strResult = "";
            string strQuery = "";
            int intErrNumber = 0;
            DataSet dsResult = new DataSet();
            objData = new DataFetcher(strConString);
            strQuery = "Exec stp_GetAdditionalContactDetails '" + strUserID.Trim().Replace("'", "''") + "'";
            dsResult = objData.ExecuteDataSet(strQuery, ref intErrNumber, ref strResult);
            objData.CloseConnection();
            if (intErrNumber == 0)
            {
                if (dsResult.Tables[0].Rows.Count > 0)
                {
                    // Codes are trimmed so padded values from the database still match the list
                    // values.
                    string strOccCode = dsResult.Tables[0].Rows[0]["sMasterOCode"].ToString().Trim();
                    string strTaxCode = dsResult.Tables[0].Rows[0]["sMasterTSCode"].ToString().Trim();
                    string strStateCode = dsResult.Tables[0].Rows[0]["sMasterSCode"].ToString().Trim();
                    string strLocationCode = dsResult.Tables[0].Rows[0]["sMasterLCode"].ToString().Trim();
                    if (strOccCode.Trim() != "")
                    {
                        this.ddlOccupation.SelectedValue = strOccCode.Trim();
                    }
                    else
                    {
                        this.ddlOccupation.SelectedIndex = 0;
                    }
                    if (strTaxCode.Trim() != "")
                    {
                        this.ddlTaxStatus.SelectedValue = strTaxCode.Trim();
                    }
                    else
                    {
                        this.ddlTaxStatus.SelectedIndex = 0;
                    }
                    if (strStateCode.Trim() != "")
                    {
                        this.ddlState.SelectedValue = strStateCode.Trim();
                    }
                    else
                    {
                        this.ddlState.SelectedIndex = 0;
                    }
                    if (strLocationCode.Trim() != "")
                    {
                        this.ddlLocation.SelectedValue = strLocationCode.Trim();
                    }
                    else
                    {
                        this.ddlLocation.SelectedIndex = 0;
                    }
                }
                else
                {
                    this.ddlOccupation.SelectedIndex = 0;
                    this.ddlTaxStatus.SelectedIndex = 0;
                    this.ddlState.SelectedIndex = 0;
                    this.ddlLocation.SelectedIndex = 0;
                }

            }
            else
            {
                FT.LogWriter.WriteLog("ADMIN/frmModifyUser.aspx", "ViewAdditionalContactDetails", strResult.Trim());
            }
            dsResult.Dispose();
        }
        catch (Exception ex)
        {
            LogWriter.WriteLog("ADMIN/frmModifyUser.aspx", "ViewAdditionalContactDetails", ex.ToString());
        }
    }
    #endregion

    #region btnSubmitCD_Click
    /// <summary>
    /// Validates the contact inputs first and, if they pass, checks the contact request status
    /// again at submit time, because a request may have been filed since the page loaded. strCode
    /// stays empty when that query errors or returns no rows, and in that case the insert goes
    /// ahead.
    /// </summary>
    protected void btnSubmitCD_Click(object sender, EventArgs e)
    {
        try
        {
            string strMessage = "";
            if (!ValidationsForContactDetails(out strMessage))
            {
                this.tdContactDetails.InnerHtml = "<font color='red'>" + strMessage + "</font>";
                return;
            }
            string strRes = "";
            string strQ = "";
            int intErrNumber = 0;
            string strCode = "";
            string userId = this.Session["UserID"].ToString();
            string groupId = this.Session["GroupId"].ToString();
            string strCon = CommonMethods.SetUserInfo(this.Session["UserID"].ToString()).WEBADMINConString;
            DataFetcher objData = new DataFetcher(strCon);
            strQ = "Exec stp_GetModifyUserStatus '" + userId.Trim().Replace("'", "''") + "', '" + groupId.Trim().Replace("'", "''") + "','C'";
            DataTable dtReqStatus = new DataTable();
            dtReqStatus = objData.ExecuteTable(strQ, ref intErrNumber, ref strRes, 0);
            objData.CloseConnection();
            if (intErrNumber == 0 && dtReqStatus.Rows.Count > 0)
            {
                strCode = Convert.ToString(dtReqStatus.Rows[0]["sStatusCode"]);
                if (strCode.Trim() == "001")
                {
                    this.tdContactDetails.InnerHtml = "<font color='red'>Your previous Contact Details modify request has not been confirmed. Try again later.</font>";
                    this.btnSubmitCD.Enabled = false;
                    this.btnResetCD.Enabled = false;
                }
            }
            // Inserts only when no pending request was found, including when the status query
            // failed.
            if (strCode.Trim() != "001")
            {
                InsertContactDetails(this.hidSoleAppId.Value);
            }
            dtReqStatus.Dispose();
        }
        catch (Exception ex)
        {
            FT.LogWriter.WriteLog("ADMIN/frmModifyUser.aspx", "btnSubmitCD_Click", ex.ToString().Trim());
        }
    }

    /// <summary>
    /// Builds one EXEC of stp_ModifyRequestContactDetails with the user id, the group id, the fixed
    /// account-change value 2, thirteen contact values from usrContact and the four master codes in
    /// the order location, occupation, state, tax status. It reports success in tdContactDetails
    /// when the returned value is 0, and otherwise shows an error and logs the returned message.
    /// </summary>
    private void InsertContactDetails(string strSoleAppId)
    {
        int iRetVal = 0;
        try
        {
            int iAccountChange = 2;
            string strCon = CommonMethods.SetUserInfo(this.Session["UserID"].ToString()).WEBADMINConString;
            string strResult = "";
            string strQuery = "";

            string strChangedValues = "";
            // Apostrophes in free text become backticks, so a value like it's reaches the
            // procedure as it`s; ids and master codes instead have their quotes doubled.
            string strAdd1 = usrContact.Add1Text.Trim().Replace("'", "`");
            string strAdd2 = usrContact.Add2Text.Trim().Replace("'", "`");
            string strAdd3 = usrContact.Add3Text.Trim().Replace("'", "`");
            string strCountry = usrContact.CountryText.Trim().Replace("'", "`");
            string strState = usrContact.StateText.Trim().Replace("'", "`");
            // The city text from usrContact is sent in the parameter slot after the state.
            string strLocation = usrContact.CityText.Trim().Replace("'", "`");
            string strPin = usrContact.PinText.Trim().Replace("'", "`");
            string strPhone = usrContact.PhoneText.Trim().Replace("'", "`");
            string strPhoneOff = usrContact.PhoneOffText.Trim().Replace("'", "`");
            string strMobile = usrContact.MobileText.Trim().Replace("'", "`");
            string strFax = usrContact.FaxText.Trim().Replace("'", "`");
            string strFaxOff = usrContact.FaxOffText.Trim().Replace("'", "`");
            string strEmail = usrContact.EmailText.Trim().Replace("'", "`");
            string userId = this.Session["UserID"].ToString();
            string groupId = this.Session["GroupId"].ToString();
            string strMOccupation = "";
            // The "0" placeholder becomes an empty string, so an unselected list sends '' rather
            // than "0".
            if (ddlOccupation.SelectedValue != "0")
            {
                strMOccupation = ddlOccupation.SelectedValue;
            }
            string strMTaxStatus = "";
            if (ddlTaxStatus.SelectedValue != "0")
            {
                strMTaxStatus = ddlTaxStatus.SelectedValue;
            }
            string strMState = "";
            if (ddlState.SelectedValue != "0")
            {
                strMState = ddlState.SelectedValue;
            }
            string strMLocation = "";
            if (ddlLocation.SelectedValue != "0")
            {
                strMLocation = ddlLocation.SelectedValue;
            }
            strQuery = "Exec stp_ModifyRequestContactDetails '" + userId.Replace("'", "''") + "','" + groupId.Replace("'", "''") + "', " + iAccountChange + ", ";
            strChangedValues = strQuery + "'" + strAdd1 + "', '" + strAdd2 + "', '" + strAdd3 + "', ";
            strChangedValues = strChangedValues + "'" + strCountry + "', '" + strState + "', '" + strLocation + "', '" + strPin + "', ";
            strChangedValues = strChangedValues + "'" + strPhone + "', '" + strPhoneOff + "', '" + strMobile + "', ";
            strChangedValues = strChangedValues + "'" + strFax + "', '" + strFaxOff + "', '" + strEmail + "', ";
            strChangedValues = strChangedValues + "'" + strMLocation.Replace("'", "''") + "','" + strMOccupation.Replace("'", "''") + "','" + strMState.Replace("'", "''") + "','" + strMTaxStatus.Replace("'", "''") + "'";
            DataFetcher objData = new DataFetcher(strCon);
            // iRetVal receives the error number from the call, and 0 means success.
            objData.ExecuteQuery(strChangedValues, ref iRetVal, ref strResult);
            if (iRetVal == 0)
            {
                tdContactDetails.InnerHtml = "<font color='green'>Contact Details modify request submitted successfully</font>";
            }
            else
            {
                tdContactDetails.InnerHtml = "<font color='red'>Error occurred, failed to update contact details</font>";
                LogWriter.WriteLog("ADMIN/frmModifyUser.aspx", "InsertContactDetails", strResult.Trim());
            }
            objData.CloseConnection();
        }
        catch (Exception ex)
        {
            tdContactDetails.InnerHtml = "<font color='red'>Error occurred, failed to update contact details</font>";
            LogWriter.WriteLog("ADMIN/frmModifyUser.aspx", "InsertContactDetails", ex.ToString());
        }
    }
    #endregion

    #region btnResetCD_Click
    /// <summary>
    /// Does not clear the fields itself; it redirects through CallURL with index "0", the contact
    /// tab.
    /// </summary>
    protected void btnResetCD_Click(object sender, EventArgs e)
    {
        try
        {
            string strUserId = "";
            string strGroupId = "";
            strUserId = this.Session["UserID"].ToString();
            strGroupId = this.Session["GroupId"].ToString();
            CallURL(strUserId, strGroupId, "0");
        }
        catch (Exception ex)
        {
            LogWriter.WriteLog("ADMIN/frmModifyUser.aspx", "btnResetCD_Click", ex.ToString().Trim());
        }
    }
    #endregion

    #region btnSubmitMFD_Click
    /// <summary>
    /// Checks the mutual fund request status before validating, the reverse of the contact submit,
    /// so a pending-request message appears even when the inputs are invalid. Validation and the
    /// insert run only when the status is not "001", which includes a failed or empty status query.
    /// </summary>
    protected void btnSubmitMFD_Click(object sender, EventArgs e)
    {
        try
        {
            string strRes = "";
            string strQ = "";
            int intErrNumber = 0;
            string strCode = "";
            string userId = this.Session["UserID"].ToString();
            string groupId = this.Session["GroupId"].ToString();
            string strCon = CommonMethods.SetUserInfo(this.Session["UserID"].ToString()).WEBADMINConString;
            DataFetcher objData = new DataFetcher(strCon);
            strQ = "Exec stp_GetModifyUserStatus '" + userId.Trim().Replace("'", "''") + "', '" + groupId.Trim().Replace("'", "''") + "','MF'";
            DataTable dtReqStatus = new DataTable();
            dtReqStatus = objData.ExecuteTable(strQ, ref intErrNumber, ref strRes, 0);
            objData.CloseConnection();
            if (intErrNumber == 0 && dtReqStatus.Rows.Count > 0)
            {
                strCode = Convert.ToString(dtReqStatus.Rows[0]["sStatusCode"]);
                if (strCode.Trim() == "001")
                {
                    this.tdMutualFundDetails.InnerHtml = "<font color='red'>Your previous Mutual Fund Details modify request has not been confirmed. Try again later.</font>";
                    this.btnSubmit.Enabled = false;
                    this.btnReset.Enabled = false;
                }
            }
            if (strCode.Trim() != "001")
            {
                string strMsg = "";
                if (!ValidationsForMFDetails(out strMsg))
                {
                    this.tdMutualFundDetails.InnerHtml = "<font color='red'>" + strMsg + "</font>";
                    return;
                }
                InsertMutualFundDetails();
            }
            dtReqStatus.Dispose();
        }
        catch (Exception ex)
        {
            FT.LogWriter.WriteLog("ADMIN/frmModifyUser.aspx", "btnSubmitMFD_Click", ex.ToString().Trim());
        }
    }

    /// <summary>
    /// Converts the investor, nominee and guardian birth dates with
    /// MFComp.Utils.ConvertToNormalDate and ages them with GetAge, then applies the rules in order,
    /// and the first one that fails sets strMessage. The investor DOB is required. A minor investor
    /// (under 18) needs guardian first name, PAN and address. A nominee first name requires
    /// relation and address. A minor nominee with a DOB needs the same guardian fields, and a
    /// guardian with a DOB must be 18 or over. Example: an adult investor, a nominee aged 10 and an
    /// empty guardian first name fail with the minor-nominee guardian message.
    /// </summary>
    private bool ValidationsForMFDetails(out string strMessage)
    {
        strMessage = "";
        try
        {
            string strhidSADOB = MFComp.Utils.ConvertToNormalDate(hidDOB.Value.Trim());
            int intInvestorAge = GetAge(strhidSADOB.Trim());
            string strNDOB = MFComp.Utils.ConvertToNormalDate(dtNomineeDOB.Text.Trim());
            int intNomineeAge = GetAge(strNDOB.Trim());
            string strGNDOB = MFComp.Utils.ConvertToNormalDate(dtGuardianDOB.Text.Trim());
            int intGuardianAge = GetAge(strGNDOB.Trim());
            // Ages are computed before this check; an age GetAge cannot compute comes back as 1,
            // which counts as under 18 wherever the date string is non-empty.
            if (strhidSADOB == "")
            {
                strMessage = "Kindly provide Date Of Birth of Investor.It is required for calculation of Minor Investor.";
                return false;
            }
            else if (strhidSADOB != "" && intInvestorAge < 18 && txtGuardianFName.Text == "")
            {
                strMessage = "Guardian First Name is mandatory in case of Minor Investor";
                return false;
            }
            else if (strhidSADOB != "" && intInvestorAge < 18 && txtGuardianPAN.Text == "")
            {
                strMessage = "Guardian PAN No is mandatory in case of Minor Investor";
                return false;
            }
            else if (strhidSADOB != "" && intInvestorAge < 18 && txtGuardianAddress.Text == "")
            {
                strMessage = "Guardian Address is mandatory in case of minor Investor";
                return false;
            }
            else if (txtNomineeFName.Text.Trim() != "")
            {
                if (txtNomineeRelation.Text.Trim() == "")
                {
                    strMessage = "Nominee Relation is mandatory in case Nominee First Name is entered.";
                    txtNomineeRelation.Focus();
                    return false;
                }
                else if (txtNomineeAddress.Text.Trim() == "")
                {
                    strMessage = "Nominee Address is mandatory in case Nominee First Name is entered.";
                    txtNomineeAddress.Focus();
                    return false;
                }
            }
            // This second chain runs independently of the first, so a minor nominee needs guardian
            // details even when the investor is an adult.
            if (strNDOB != "" && intNomineeAge < 18 && txtGuardianFName.Text == "")
            {
                strMessage = "Guardian First Name is mandatory in case of minor nominee";
                return false;
            }
            else if (strNDOB != "" && intNomineeAge < 18 && txtGuardianPAN.Text == "")
            {
                strMessage = "Guardian PAN No is mandatory in case of minor nominee";
                return false;
            }
            else if (strNDOB != "" && intNomineeAge < 18 && txtGuardianAddress.Text == "")
            {
                strMessage = "Guardian Address is mandatory in case of minor nominee";
                return false;
            }
            else if (strGNDOB != "" && intGuardianAge < 18)
            {
                strMessage = "Guardian can not be a minor(<18 years of age)";
                return false;
            }
        }
        catch (Exception ex)
        {
            FT.LogWriter.WriteLog("ADMIN/frmModifyUser.aspx", "ValidationsForInvestorDetails", ex.ToString());
            strMessage = "Error occurred, Please contact administrator";
            return false;
        }
        return true;
    }

    /// <summary>
    /// Builds one EXEC of stp_ModifyRequestMutualFundDetails with the arguments in this order:
    /// user, group, guardian first and last name, guardian PAN, nominee first and last name,
    /// nominee relation, nominee DOB, the session user id again, guardian DOB, guardian address and
    /// nominee address. Dates are sent as typed, with apostrophes turned into backticks, and are
    /// not reformatted. An exception is only logged and leaves the status cell unchanged, unlike
    /// the contact insert.
    /// </summary>
    private void InsertMutualFundDetails()
    {
        try
        {
            string strCon = CommonMethods.SetUserInfo(this.Session["UserID"].ToString()).WEBADMINConString;
            string strResult = "";
            string strQuery = "";
            int iRetVal = 0;
            string strUserID = "";
            // strUserID becomes the separate argument that follows the nominee DOB.
            if (this.Session["UserID"] != null)
                strUserID = Convert.ToString(this.Session["UserID"]);
            string userId = this.Session["UserID"].ToString();
            string groupId = this.Session["GroupId"].ToString();
            string strGFName = txtGuardianFName.Text.Trim().Replace("'", "`");
            string strGLName = txtGuardianLName.Text.Trim().Replace("'", "`");
            string strGPAN = txtGuardianPAN.Text.Trim().Replace("'", "`");
            string strNFName = txtNomineeFName.Text.Trim().Replace("'", "`");
            string strNLName = txtNomineeLName.Text.Trim().Replace("'", "`");
            string strNRel = txtNomineeRelation.Text.Trim().Replace("'", "`");
            string strNDOB = dtNomineeDOB.Text.Trim().Replace("'", "`");
            string strGAdd = txtGuardianAddress.Text.Trim().Replace("'", "`");
            string strGNDOB = dtGuardianDOB.Text.Trim().Replace("'", "`");
            string strNAdd = txtNomineeAddress.Text.Trim().Replace("'", "`");
            strQuery = "Exec stp_ModifyRequestMutualFundDetails '" + userId.Replace("'", "''") + "','" + groupId.Replace("'", "''") + "', '" + strGFName + "', '" + strGLName + "', ";
            strQuery = strQuery + "'" + strGPAN + "', ";
            strQuery = strQuery + "'" + strNFName + "', '" + strNLName + "', ";
            strQuery = strQuery + "'" + strNRel + "', '" + strNDOB + "', '" + strUserID.Replace("'", "''") + "', ";
            strQuery = strQuery + "'" + strGNDOB + "', '" + strGAdd + "','" + strNAdd + "'";
            DataFetcher objData = new DataFetcher(strCon);
            objData.ExecuteQuery(strQuery, ref iRetVal, ref strResult);
            // A returned value of 0 means the procedure succeeded; any other value shows an error
            // and logs the returned message.
            if (iRetVal == 0)
            {
                tdMutualFundDetails.InnerHtml = "<font color='green'>MutualFund Details modify request submitted successfully</font>";
            }
            else
            {
                this.tdMutualFundDetails.InnerHtml = "<font color='red'>Error occurred, failed to update mutual fund details</font>";
                LogWriter.WriteLog("ADMIN/frmModifyUser.aspx", "InsertMutualFundDetails", strResult.Trim());
            }
            objData.CloseConnection();
        }
        catch (Exception ex)
        {
            FT.LogWriter.WriteLog("ADMIN/frmModifyUser.aspx", "InsertMutualFundDetails", ex.ToString().Trim());
        }
    }
    #endregion

    #region btnResetMFD_Click
    /// <summary>
    /// Redirects through CallURL with index "1", the mutual fund tab, instead of clearing fields
    /// here.
    /// </summary>
    protected void btnResetMFD_Click(object sender, EventArgs e)
    {
        try
        {
            string strUserId = "";
            string strGroupId = "";
            strUserId = this.Session["UserID"].ToString();
            strGroupId = this.Session["GroupId"].ToString();
            CallURL(strUserId, strGroupId, "1");
        }
        catch (Exception ex)
        {
            LogWriter.WriteLog("ADMIN/frmModifyUser.aspx", "btnResetMFD_Click", ex.ToString().Trim());
        }
    }
    #endregion

    #region Validation
    /// <summary>
    /// Checks only mobile and email. The mobile number is optional, but if entered it must be at
    /// least 10 characters of any kind, or it is cleared and focused. The email is required and
    /// must pass Validation.IsValidEmail; an invalid one is cleared and focused. The first failure
    /// sets strMessage and returns false.
    /// </summary>
    private bool ValidationsForContactDetails(out string strMessage)
    {
        strMessage = "";
        try
        {
            if (!Validation.IsBlank(usrContact.MobileText))
            {
                if (usrContact.MobileText.Length < 10)
                {
                    strMessage = "Please enter valid Mobile No";
                    usrContact.MobileText = "";
                    usrContact.FocusMobileNo = true;
                    return false;
                }
            }
            if (Validation.IsBlank(usrContact.EmailText))
            {
                strMessage = "Please enter Email Id";
                usrContact.FocusEmail = true;
                return false;
            }
            if (!Validation.IsValidEmail(usrContact.EmailText))
            {
                strMessage = "Please enter a valid Email Id (for example: abc@xyz.com)";
                usrContact.EmailText = "";
                usrContact.FocusEmail = true;
                return false;
            }
        }
        catch (Exception ex)
        {
            LogWriter.WriteLog("ADMIN/frmModifyUser.aspx", "ValidationsForContactDetails", ex.ToString());
            strMessage = "Error occurred, Please contact administrator";
            return false;
        }
        return true;
    }
    #endregion

    #region ConvertToSqlDate
    /// <summary>
    /// Turns a day-first date into month/day/year. The day is the text before the first separator,
    /// the month is exactly two characters after it, and the year is the text after the last
    /// separator. With '-', an input of day 7, month 11 and a four-digit year gives "11/07/"
    /// followed by that year. Input without the separator, or too short, throws, and the method
    /// logs it and returns "".
    /// </summary>
    private static string ConvertToSqlDate(string strInputDate, char chrSeparator)
    {
        string strSQLDate = "";
        try
        {
            string strDay = strInputDate.Substring(0, strInputDate.IndexOf(chrSeparator));
            string strMonth = strInputDate.Substring(strInputDate.IndexOf(chrSeparator) + 1, 2);
            string strYear = strInputDate.Substring(strInputDate.LastIndexOf(chrSeparator) + 1);
            strSQLDate = strMonth.PadLeft(2, '0').Trim() + '/' + strDay.PadLeft(2, '0').Trim() + '/' + strYear.Trim();
        }
        catch (Exception ex)
        {
            LogWriter.WriteLog("ADMIN/frmModifyUser.aspx", "ConvertToSqlDate", ex.ToString().Trim());
        }
        return strSQLDate;
    }
    #endregion

    #region GetAge
    /// <summary>
    /// Computes completed years by moving today back by the span between year 1 and the DOB: the
    /// resulting date's year is the age plus one. For someone who turned 20 last month, the result
    /// lands in year 21, and AddYears(-1) gives 20. Under one full year the result stays in year 1,
    /// and the method returns its starting value of 1.
    /// </summary>
    private int GetAge(string strDOB)
    {
        int iAge = 1;
        try
        {
            DateTime dob = CommonMethods.ConvertToDateTime(strDOB);
            TimeSpan ts = dob - new DateTime(1, 1, 1);
            DateTime age = DateTime.Now.Subtract(ts);
            // The guard is needed because AddYears(-1) on a date in year 1 would fall below
            // DateTime.MinValue and throw.
            if (age.Year != 1)
            {
                iAge = age.AddYears(-1).Year;
            }
        }
        catch (Exception ex)
        {
            LogWriter.WriteLog("ADMIN/frmModifyUser.aspx", "GetAge", ex.ToString());
        }
        return iAge;
    }
    #endregion

    #region CallURL
    /// <summary>
    /// Puts the user id, group id and tab index into a NameValueCollection under the keys
    /// strUserID, strGroupID and Index. CryptoQueryStringHandler encrypts them into one query
    /// string, which is appended to frmModifyRequest.aspx. Redirect is called with endResponse
    /// false, so the current request is not aborted and the calling handler returns normally
    /// afterwards.
    /// </summary>
    private void CallURL(string strUserID, string strGroupID, string strIndex)
    {
        System.Collections.Specialized.NameValueCollection objParams = new System.Collections.Specialized.NameValueCollection();
        objParams.Add("strUserID", strUserID);
        objParams.Add("strGroupID", strGroupID);
        objParams.Add("Index", strIndex);
        string strEncryptQueryParam = "?" + FT.TradingBL.CryptoQueryStringHandler.EncryptQueryStrings(objParams, "QUERY_STRING_KEY_PLACEHOLDER");
        HttpContext.Current.Response.Redirect(string.Format("{0}{1}", "frmModifyRequest.aspx", strEncryptQueryParam), false);
    }

    #endregion

    #endregion
}
