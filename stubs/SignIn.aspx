<%-- Stand-in for the site's sign-in, which is not part of this project: no password; it keeps the user id and group id
     one types in the session, as the sign-in does, and goes to the Modify User page. --%>
<%@ Page Language="C#" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.HttpMethod == "POST")
        {
            Session["UserID"] = Request.Form["UserID"];
            Session["GroupId"] = Request.Form["GroupId"];
            Response.Redirect("~/ADMIN/frmModifyUser.aspx");
        }
    }
</script>
<!DOCTYPE html>
<html>
<head><title>Sign in</title></head>
<body>
    <form method="post">
        User Id <input name="UserID" /> Group Id <input name="GroupId" /> <input type="submit" value="Sign in" />
    </form>
</body>
</html>
