/*
 * Shows a message page. It writes the HTML-encoded "eid" query value into Lab. When the "url"
 * query value passes IsSiteLink, it sets the link target and writes a script that goes to that
 * address after 3000 ms. IsSiteLink accepts absolute http or https addresses on the current
 * request's host, and relative paths that carry no scheme and no leading "//".
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class Member_Erro : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

        if (!IsPostBack)
        {
            if (Request.QueryString["eid"] != null && Request.QueryString["url"] != null)
            {
                Lab.Text = HttpUtility.HtmlEncode(Request.QueryString["eid"].ToString());
                string link=Request.QueryString["url"].ToString();
                if (IsSiteLink(link))
                {
                    Href1.HRef =link;
                    // JavaScriptStringEncode keeps quotes in the link from ending the quoted
                    // script string.
                    Response.Write("<script>function Tourl(){window.location.href='" + HttpUtility.JavaScriptStringEncode(link) + "';}setTimeout('Tourl()',3000)</script>");
                }
            }
        }
    }

    private bool IsSiteLink(string link)
    {
        foreach (char c in link)
        {
            // Any control character or backslash refuses the link before parsing.
            if (char.IsControl(c) || c == '\\')
            {
                return false;
            }
        }
        Uri uri;
        if (!Uri.TryCreate(link.Trim(), UriKind.RelativeOrAbsolute, out uri))
        {
            return false;
        }
        if (uri.IsAbsoluteUri && !uri.IsFile)
        {
            return (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                && string.Equals(uri.Host, Request.Url.Host, StringComparison.OrdinalIgnoreCase);
        }
        string rel = link.Trim();
        // "/news/a.aspx" is accepted, but "//host/a" is refused because it names another host.
        if (rel.StartsWith("/"))
        {
            return !rel.StartsWith("//");
        }
        // A remaining relative text that contains a colon, such as "x:y", is refused.
        return rel.IndexOf(':') < 0;
    }
}
