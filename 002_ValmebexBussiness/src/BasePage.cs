/*
 * Guards pages that derive from it: on every Load it checks the session for a user id and, if that
 * check fails, writes a login script and ends the response.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Valmebex.Bussiness
{
    public class BasePage : Page
    {
        //判断是否登录的cs
        public BasePage()
        {
            // Hooking Load in the constructor means every derived page runs the check without
            // calling it itself.
            this.Load += new System.EventHandler(BasePage_Load);
        }
        protected void BasePage_Load(object sender, System.EventArgs e)
        {
            //如果session里的uname为空或uid为Null则提示登录
            if (this.Session["uname"] == "" || this.Session["uid"] == null)
            {
                Response.Write("<script>alert('您还没有登陆或者登录超时,请重新登录!');window.location.href='/admin/login.aspx';</script>");
                // Response.End stops the request here, so the rest of the page does not run after
                // the alert and redirect script is sent.
                Response.End();
            }
        }
    }
}
