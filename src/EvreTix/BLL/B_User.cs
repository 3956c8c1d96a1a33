using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using EvreTix.Model;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    public class B_User
    {
        /// <summary>Sends a visitor who is not signed in to the sign-in page, which returns to returnUrl</summary>
        public void CheckIsLogin(string returnUrl)
        {
            // Redirect ends the response by default, so code after this call runs only for a
            // signed-in user.
            if (GetLogin() == null)
                HttpContext.Current.Response.Redirect(FormsAuthentication.LoginUrl + "?ReturnUrl=" + HttpUtility.UrlEncode(returnUrl));
        }
        /// <summary>The signed-in user, or null</summary>
        public M_UserInfo GetLogin()
        {
            HttpContext context = HttpContext.Current;
            // Without a forms sign-in cookie there is no name to look up.
            if (!context.Request.IsAuthenticated)
                return null;
            // This is also null when the name in the cookie has no row in ZL_User.
            return SqlHelper.GetModel<M_UserInfo>(SqlHelper.Sel("ZL_User", "UserName=@UserName", "", new SqlParameter[] { new SqlParameter("UserName", context.User.Identity.Name) }));
        }
        public M_UserInfo SeachByID(int uid)
        {
            return SqlHelper.GetModel<M_UserInfo>(SqlHelper.Sel("ZL_User", "UserID=" + uid, "", null));
        }
    }
}
