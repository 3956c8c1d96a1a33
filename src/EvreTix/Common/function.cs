using System.Web;

namespace EvreTix.Common
{
    public class function
    {
        /// <summary>Shows the message, then sends the browser to url; the response ends</summary>
        public static void JsAlert(string message, string url)
        {
            HttpResponse response = HttpContext.Current.Response;
            response.Write("<script>alert('" + message + "');location.href='" + url + "';</script>");
            // End stops the page, so nothing after a JsAlert call runs. The edit pages rely on
            // this to refuse a save.
            response.End();
        }
        public static bool IsNumeric(string input)
        {
            double result;
            // Anything double accepts counts, e.g. "1.5" or "1e3". Null or empty gives false.
            return double.TryParse(input, out result);
        }
    }
}
