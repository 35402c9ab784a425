/*
 * Logs a member in. It MD5-hashes the trimmed password through FormsAuthentication and checks the
 * pair with Admin_Login. On a match it stores the name and u_id in Session, records user, IP and
 * time through Login_Ip, and looks up the member's role. A role row sets Session["rid"] and
 * redirects to main.aspx, where member_left reads rid to build the menu. No role row, or a failed
 * login, gives an alert instead.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valmebex.Bussiness;
using Valmebex.EntityClass;
using System.Data;
using System.Data.SqlClient;

public partial class member_login : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        Fm_Admin_Login bll = new Fm_Admin_Login();
        member members = new member();

        // The hash is made the same way as in member_register, trim then MD5, so stored and
        // entered passwords compare equal.
        string pass = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(password.Text.Trim(), "MD5");

        DataView dv = bll.Admin_Login(username.Text.Trim(), pass) as DataView;
        if (dv.Count > 0)
        {
            Session["membername"] = username.Text.Trim();
            Session["memberid"] = dv[0]["u_id"].ToString();
            Valmebex.EntityClass.Login loginmodel = new Valmebex.EntityClass.Login();
            loginmodel.lo_user = username.Text.Trim();
            loginmodel.lo_ip = Request.UserHostAddress.ToString();
            loginmodel.lo_time = System.DateTime.Now;
            bll.Login_Ip(loginmodel);
            // The member id is parsed back from the Session string just stored.
            DataView roledv = members.member_role(int.Parse(Session["memberid"].ToString()));
            if (roledv.Count > 0)
            {
                // A g_id of "1" maps to rid 0. Other members get the r_id from their role row.
                if (roledv[0]["g_id"].ToString() == "1")
                {
                    Session["rid"] = 0;
                
                }
                else
                {
                    Session["rid"] = roledv[0]["r_id"].ToString();
                }
                  Response.Redirect("main.aspx");  
            }
            else
            {
                // A correct password without a role row still cannot enter.
                ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('您无权登陆会员中心,请您联系网站管理员赋予您权限!');</script>");  
            }
        }
        else
        {
            ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('请输入正确的用户名和密码!');</script>");  
        }
    }
}
