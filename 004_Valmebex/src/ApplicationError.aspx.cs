/*
 * Shows the last stored application error on the first load. It reads the application-wide "error"
 * value, splits it on '|', and puts the first part in Lab_url and the second in Lab_intro.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valmebex.Bussiness;
using Valmebex.EntityClass;

public partial class ApplicationError : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Application["error"] != null)
            {
                string er= Application["error"].ToString();
                // A stored value such as "/page.aspx|message" gives a[0] "/page.aspx" and a[1]
                // "message".
                string[] a = er.Split('|');
                if (a.Length > 0)
                {
                    Lab_url.Text = a[0];
                    Lab_intro.Text = a[1];
                }
            }
        }
    }
}
