/*
 * Shows a message taken from the query string. When a return address is also given and passes the
 * local check, it links to that address and adds a script that sends the browser there after three
 * seconds.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Admin_Erro : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
       
        if (!IsPostBack)
        {

            if (Request.QueryString["eid"] != null && Request.QueryString["url"] != null)
            {
                Lab.Text = HttpUtility.HtmlEncode(Request.QueryString["eid"].ToString());
                string url = Request.QueryString["url"].ToString();
                // The address is checked before it reaches the link or the script, so only a
                // relative path on this site is followed.
                if (IsLocalUrl(url))
                {
                    Href1.HRef = url;
                    Response.Write("<script>function Tourl(){window.location.href='" + HttpUtility.JavaScriptStringEncode(url) + "';}setTimeout('Tourl()',3000)</script>");
                }
            }
        }
    }

    private static bool IsLocalUrl(string url)
    {
        // Protocol-relative "//" and backslash forms are rejected first; anything else must be a
        // well-formed relative URI.
        if (string.IsNullOrEmpty(url) || url.StartsWith("//") || url.StartsWith("/\\") || url.StartsWith("\\"))
        {
            return false;
        }
        return Uri.IsWellFormedUriString(url, UriKind.Relative);
    }
}
