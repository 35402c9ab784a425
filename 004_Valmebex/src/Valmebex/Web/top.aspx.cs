/*
 * Shows the session's uname in lblSignIn on first load.
 */
namespace Valmebex.Web
{
    using Valmebex.Bussiness;
    using System;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class Top : BasePage
    {
        protected Label lblSignIn;
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                // A session without uname makes ToString throw here.
                this.lblSignIn.Text = base.Session["uname"].ToString();
            }
        }
    }
}
