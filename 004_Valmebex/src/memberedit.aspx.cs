/*
 * Lets a signed-in member change nickname and password. The first load shows the session name and
 * reads the stored nickname by member id; the button rewrites both columns in one update.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valmebex.Bussiness;

public partial class member_memberedit : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["memberid"] == null)
        {
            Response.Redirect("login.aspx");
        }
        if (!IsPostBack)  //如果不是回传，取得原先的昵称
        {
            if (Session["membername"] != null)
            {
                Lab_username.Text = Session["membername"].ToString();
            }
            Valmebex.Bussiness.public_select p = new public_select();
            // The session id is parsed to int before it goes into the filter, and d[0] reads the
            // first matching row.
            DataView d = p.Getps("Fm_user", "u_nc", "u_id=" + int.Parse(Session["memberid"].ToString()) + "");
            nicheng.Text = d[0]["u_nc"].ToString();

        }
    }

    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)//点击修改按钮时  执行该方法，修改信息
    {
        Valmebex.Bussiness.public_select p = new public_select();
        string pass = "";
        int id = int.Parse(Session["memberid"].ToString());
        // A blank box keeps the stored hash by reading it back, so the update never blanks the
        // password; otherwise the trimmed text is MD5-hashed as a hex string.
        if (password.Text.Trim() != "")
        {
            pass = FormsAuthentication.HashPasswordForStoringInConfigFile(password.Text.Trim(), "MD5");
        }
        else//如果密码框为空
        {
            Response.Write("asdf");
            DataView d = p.Getps("Fm_user", "u_pass", "u_id=" + id + "");
            pass = d[0]["u_pass"].ToString();
        }
        // If Queryps reports failure, no redirect happens and the page simply re-renders.
        if (p.Queryps("update Fm_user set u_pass='" + pass.Replace("'", "''") + "',u_nc='" + nicheng.Text.Replace("'", "''") + "' where u_id=" + id + ""))//修改
        {
            Response.Redirect("Erro.aspx?eid=个人信息修改成功,如果改动了密码,以后请用新密码登陆!&url=right.aspx");
        }
    }
}
