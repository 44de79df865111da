<%@ Control Language="C#" Inherits="UserControls_ContactDetails" %>
<table>
    <tr><td>Address 1</td><td><asp:TextBox ID="txtAdd1" runat="server" MaxLength="100" /></td></tr>
    <tr><td>Address 2</td><td><asp:TextBox ID="txtAdd2" runat="server" MaxLength="100" /></td></tr>
    <tr><td>Address 3</td><td><asp:TextBox ID="txtAdd3" runat="server" MaxLength="100" /></td></tr>
    <tr><td>Country</td><td><asp:TextBox ID="txtCountry" runat="server" MaxLength="50" /></td></tr>
    <tr><td>State</td><td><asp:DropDownList ID="ddlState" runat="server" /></td></tr>
    <tr><td>City</td><td><asp:TextBox ID="txtCity" runat="server" MaxLength="50" /></td></tr>
    <tr><td>PIN</td><td><asp:TextBox ID="txtPin" runat="server" MaxLength="10" /></td></tr>
    <tr><td>Phone (Res)</td><td><asp:TextBox ID="txtPhone" runat="server" MaxLength="20" /></td></tr>
    <tr><td>Phone (Off)</td><td><asp:TextBox ID="txtPhoneOff" runat="server" MaxLength="20" /></td></tr>
    <tr><td>Mobile</td><td><asp:TextBox ID="txtMobile" runat="server" MaxLength="15" /></td></tr>
    <tr><td>Fax (Res)</td><td><asp:TextBox ID="txtFax" runat="server" MaxLength="20" /></td></tr>
    <tr><td>Fax (Off)</td><td><asp:TextBox ID="txtFaxOff" runat="server" MaxLength="20" /></td></tr>
    <tr><td>Email</td><td><asp:TextBox ID="txtEmail" runat="server" MaxLength="100" /></td></tr>
</table>
