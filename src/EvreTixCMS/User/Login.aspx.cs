// Stand-in for the CMS's sign-in, which is not part of this code: a user name alone signs in,
// and a name not yet in ZL_User is added.
using System;
using System.Data.SqlClient;
using System.Web.Security;
using EvreTix.SQLDAL;

public partial class User_Login : System.Web.UI.Page
{
    protected void Button_Click(object sender, EventArgs e)
    {
        string name = TxtUserName.Text.Trim();
        if (name == "")
        {
            LblMessage.Text = "请输入用户名";
            return;
        }
        // The name is inserted only if no row has it yet, so signing in again reuses the same
        // ZL_User row.
        SqlHelper.ExecuteScalar("insert into ZL_User (UserName) select @UserName where not exists (select 1 from ZL_User where UserName=@UserName)", new SqlParameter("UserName", name));
        FormsAuthentication.SetAuthCookie(name, false);
        string url = Request.QueryString["ReturnUrl"];
        // Only a path on this site is followed. Absolute URLs, "//host" and "/\host" all send the
        // user to DefaultUrl instead.
        if (url == null || !url.StartsWith("/") || url.StartsWith("//") || url.StartsWith("/\\"))
            url = FormsAuthentication.DefaultUrl;
        Response.Redirect(url);
    }
}
