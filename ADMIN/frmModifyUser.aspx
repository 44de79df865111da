<%@ Page Language="C#" MasterPageFile="~/UserMaster.master" Inherits="ADMIN_frmModifyUser" Title="Modify User" %>
<%@ Register Src="~/UserControls/ContactDetails.ascx" TagName="ContactDetails" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="cphMain" runat="server">
    <input type="hidden" id="hidDate" runat="server" />
    <input type="hidden" id="hidSoleAppId" runat="server" />
    <input type="hidden" id="hid2ndAppId" runat="server" />
    <input type="hidden" id="hid3rdAppId" runat="server" />
    <input type="hidden" id="hidBankBranchId" runat="server" />
    <input type="hidden" id="hidBnkId" runat="server" />
    <input type="hidden" id="hidBnkEdit" runat="server" />
    <input type="hidden" id="hidODINCategory" runat="server" />
    <input type="hidden" id="hidModReqId" runat="server" />
    <input type="hidden" id="hidDOB" runat="server" />
    <input type="hidden" id="hidMF" runat="server" />
    <input type="hidden" id="hidIPO" runat="server" />
    <table>
        <tr><td id="tdpagetitle" runat="server" colspan="4"><h2><ft:FTWebLiteral ID="FTWebLiteral1" runat="server" Text="Modify User Details" /></h2></td></tr>
        <tr>
            <td><ft:FTWebLiteral ID="FTWebLiteral2" runat="server" Text="User Id" /></td><td><asp:Label ID="lblUserId" runat="server" /></td>
            <td><ft:FTWebLiteral ID="FTWebLiteral3" runat="server" Text="Group Id" /></td><td><asp:Label ID="lblGroupId" runat="server" /></td>
        </tr>
        <tr><td id="tdMenu" runat="server" colspan="4">
            <asp:Menu ID="MnuModifyUser" runat="server" Orientation="Horizontal" OnMenuItemClick="MnuModifyUser_MenuItemClick">
                <Items>
                    <asp:MenuItem Text="Contact Details" Value="0" />
                    <asp:MenuItem Text="Mutual Fund Details" Value="1" />
                </Items>
            </asp:Menu>
        </td></tr>
        <tr><td id="Td1" runat="server" colspan="4">
            <asp:Panel ID="pnlcover" runat="server">
                <asp:MultiView ID="MVModifyUser" runat="server">
                    <asp:View ID="vContactDetails" runat="server">
                        <uc:ContactDetails ID="usrContact" runat="server" />
                        <table id="tbMFDetails" runat="server">
                            <tr><td colspan="2"><b><ft:FTWebLiteral ID="FTWebLiteral25" runat="server" Text="Additional Details" /></b></td></tr>
                            <tr><td><ft:FTWebLiteral ID="FTWebLiteral4" runat="server" Text="Occupation" /></td><td><asp:DropDownList ID="ddlOccupation" runat="server" /></td></tr>
                            <tr><td><ft:FTWebLiteral ID="FTWebLiteral5" runat="server" Text="Tax Status" /></td><td><asp:DropDownList ID="ddlTaxStatus" runat="server" /></td></tr>
                            <tr><td><ft:FTWebLiteral ID="FTWebLiteral6" runat="server" Text="State" /></td><td><asp:DropDownList ID="ddlState" runat="server" /></td></tr>
                            <tr><td><ft:FTWebLiteral ID="FTWebLiteral7" runat="server" Text="Location" /></td><td><asp:DropDownList ID="ddlLocation" runat="server" /></td></tr>
                        </table>
                        <ft:FTWebButton ID="btnSubmitCD" runat="server" Text="Submit" OnClick="btnSubmitCD_Click" />
                        <ft:FTWebButton ID="btnResetCD" runat="server" Text="Reset" OnClick="btnResetCD_Click" />
                        <table><tr><td id="tdContactDetails" runat="server"></td></tr></table>
                    </asp:View>
                    <asp:View ID="vMFDetails" runat="server">
                        <table>
                            <tr><td colspan="2"><b><ft:FTWebLiteral ID="FTWebLiteral18" runat="server" Text="Mutual Fund Details" /></b></td></tr>
                            <tr><td colspan="2"><b><ft:FTWebLiteral ID="FTWebLiteral19" runat="server" Text="Guardian Details" /></b></td></tr>
                            <tr><td colspan="2"><ft:FTWebLiteral ID="FTWebLiteral20" runat="server" Text="(needed for a minor investor or a minor nominee)" /></td></tr>
                            <tr><td><ft:FTWebLiteral ID="FTWebLiteral8" runat="server" Text="First Name" /></td><td><asp:TextBox ID="txtGuardianFName" runat="server" MaxLength="50" /></td></tr>
                            <tr><td><ft:FTWebLiteral ID="FTWebLiteral9" runat="server" Text="Last Name" /></td><td><asp:TextBox ID="txtGuardianLName" runat="server" MaxLength="50" /></td></tr>
                            <tr><td><ft:FTWebLiteral ID="FTWebLiteral10" runat="server" Text="PAN" /></td><td><asp:TextBox ID="txtGuardianPAN" runat="server" MaxLength="10" /></td></tr>
                            <tr><td><ft:FTWebLiteral ID="FTWebLiteral11" runat="server" Text="Date of Birth (dd-mm-yyyy)" /></td><td><ft:DateTimePicker ID="dtGuardianDOB" runat="server" MaxLength="10" /></td></tr>
                            <tr><td><ft:FTWebLiteral ID="FTWebLiteral12" runat="server" Text="Address" /></td><td><asp:TextBox ID="txtGuardianAddress" runat="server" MaxLength="200" /></td></tr>
                            <tr><td colspan="2"><b><ft:FTWebLiteral ID="FTWebLiteral21" runat="server" Text="Nominee Details" /></b></td></tr>
                            <tr><td><ft:FTWebLiteral ID="FTWebLiteral13" runat="server" Text="First Name" /></td><td><asp:TextBox ID="txtNomineeFName" runat="server" MaxLength="50" /></td></tr>
                            <tr><td><ft:FTWebLiteral ID="FTWebLiteral14" runat="server" Text="Last Name" /></td><td><asp:TextBox ID="txtNomineeLName" runat="server" MaxLength="50" /></td></tr>
                            <tr><td><ft:FTWebLiteral ID="FTWebLiteral15" runat="server" Text="Relation" /></td><td><asp:TextBox ID="txtNomineeRelation" runat="server" MaxLength="30" /></td></tr>
                            <tr><td><ft:FTWebLiteral ID="FTWebLiteral16" runat="server" Text="Date of Birth (dd-mm-yyyy)" /></td><td><ft:DateTimePicker ID="dtNomineeDOB" runat="server" MaxLength="10" /></td></tr>
                            <tr><td><ft:FTWebLiteral ID="FTWebLiteral17" runat="server" Text="Address" /></td><td><asp:TextBox ID="txtNomineeAddress" runat="server" MaxLength="200" /></td></tr>
                        </table>
                        <ft:FTWebButton ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmitMFD_Click" />
                        <ft:FTWebButton ID="btnReset" runat="server" Text="Reset" OnClick="btnResetMFD_Click" />
                        <table><tr><td id="tdMutualFundDetails" runat="server"></td></tr></table>
                    </asp:View>
                </asp:MultiView>
            </asp:Panel>
        </td></tr>
    </table>
</asp:Content>
