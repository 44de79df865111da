/*
 * A user control holding a user's address, phone and email fields, which the hosting page reads
 * and sets through the Text properties. FillStateCombo rebuilds the state list from the state
 * master procedure and keeps only the states of the country that CountryText holds. The country
 * must therefore be set before it runs, and StateText set only after it, because setting a value
 * missing from a filled list throws. Failures are logged, not thrown.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using FT;
using FT.GenericBL;
using GenericDBManipulation;

public class UserControls_ContactDetails : UserControl
{
    #region Controls
    protected TextBox txtAdd1;
    protected TextBox txtAdd2;
    protected TextBox txtAdd3;
    protected TextBox txtCountry;
    protected DropDownList ddlState;
    protected TextBox txtCity;
    protected TextBox txtPin;
    protected TextBox txtPhone;
    protected TextBox txtPhoneOff;
    protected TextBox txtMobile;
    protected TextBox txtFax;
    protected TextBox txtFaxOff;
    protected TextBox txtEmail;
    #endregion

    #region Properties
    public string Add1Text { get { return txtAdd1.Text; } set { txtAdd1.Text = value; } }
    public string Add2Text { get { return txtAdd2.Text; } set { txtAdd2.Text = value; } }
    public string Add3Text { get { return txtAdd3.Text; } set { txtAdd3.Text = value; } }
    public string CountryText { get { return txtCountry.Text; } set { txtCountry.Text = value; } }
    /// <summary>
    /// Items are added with text only, so each value is the state description; the "Select" item
    /// gives an empty string.
    /// </summary>
    public string StateText { get { return ddlState.SelectedValue; } set { ddlState.SelectedValue = value; } }
    public string CityText { get { return txtCity.Text; } set { txtCity.Text = value; } }
    public string PinText { get { return txtPin.Text; } set { txtPin.Text = value; } }
    public string PhoneText { get { return txtPhone.Text; } set { txtPhone.Text = value; } }
    public string PhoneOffText { get { return txtPhoneOff.Text; } set { txtPhoneOff.Text = value; } }
    public string MobileText { get { return txtMobile.Text; } set { txtMobile.Text = value; } }
    public string FaxText { get { return txtFax.Text; } set { txtFax.Text = value; } }
    public string FaxOffText { get { return txtFaxOff.Text; } set { txtFaxOff.Text = value; } }
    public string EmailText { get { return txtEmail.Text; } set { txtEmail.Text = value; } }
    public bool FocusAddress1 { set { if (value) txtAdd1.Focus(); } }
    public bool FocusMobileNo { set { if (value) txtMobile.Focus(); } }
    public bool FocusEmail { set { if (value) txtEmail.Focus(); } }
    #endregion

    #region FillStateCombo
    public void FillStateCombo()
    {
        try
        {
            int intErrNumber = 0;
            string strErrMsg = "";
            // With no UserID in the session this throws before the list is touched, and the catch
            // logs it.
            DataFetcher objData = new DataFetcher(CommonMethods.SetUserInfo(this.Session["UserID"].ToString()).WEBADMINConString);
            DataTable dtResult = objData.ExecuteTable("Exec stp_GetStateMasterDetails ", ref intErrNumber, ref strErrMsg, 0);
            objData.CloseConnection();
            // The list is cleared and refilled, so a second call does not duplicate states.
            ddlState.Items.Clear();
            ddlState.Items.Add(new ListItem("Select", ""));
            foreach (DataRow drState in dtResult.Rows)
            {
                // The match is exact and case-sensitive: a row with sCountry "India" is kept only
                // when the trimmed country text is "India", not "india".
                if (drState["sCountry"].ToString() == CountryText.Trim())
                {
                    ddlState.Items.Add(drState["sMasterStateDesc"].ToString());
                }
            }
            // This is checked after the loop. On failure the table is empty, so the list holds
            // only "Select", and the message is then logged.
            if (intErrNumber != 0)
            {
                LogWriter.WriteLog("UserControls/ContactDetails.ascx", "FillStateCombo", strErrMsg.Trim());
            }
        }
        catch (Exception ex)
        {
            LogWriter.WriteLog("UserControls/ContactDetails.ascx", "FillStateCombo", ex.ToString());
        }
    }
    #endregion
}
