/*
 * Signs an administrator in. The captcha text is checked against Session["CheckCode"], which is
 * removed once matched so that code cannot be reused. The trimmed password is then MD5-hashed and
 * checked with the user name through Fm_Admin_Login. On a match the session gets the user id and
 * name, and the login is recorded with IP and time. The user's role ids are stored before the
 * redirect to Main.htm, and a user with no roles gets an alert instead.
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
using System.Collections.Generic;
using Valmebex.EntityClass;

public partial class To_Login : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    protected void Login_Click(object sender, ImageClickEventArgs e)
    {
        //判断验证码
        if (Session["CheckCode"] == null || UserCode.Text != Session["CheckCode"].ToString())
        {
            // A missing session code, for example after expiry or after a code was used, always
            // fails this check.
            ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('请输入正确的验证码!');</script>");
        }
        else
        {
            Session.Remove("CheckCode");
            //判断“管理员表”中有无该用户，如果有进入下一步验证
            Fm_Admin_Login l = new Fm_Admin_Login();

            // HashPasswordForStoringInConfigFile gives the MD5 digest as uppercase hex; the
            // trimmed input is hashed, not the raw text.
            string u_pwd = FormsAuthentication.HashPasswordForStoringInConfigFile(u_pass.Text.Trim(), "MD5");

            DataView dv = (DataView)l.Admin_Login(u_name.Text, u_pwd);

            if (dv.Count != 0)
            {
                //写session
                Session["uid"] = dv[0]["u_id"].ToString();
                Session["uname"] = u_name.Text.Trim();

                //查看该用户的角色信息
                DataView dv_roles = (DataView)l.Admin_UR(int.Parse(Session["uid"].ToString()));

                Valmebex.EntityClass.Login login = new Valmebex.EntityClass.Login();
                login.lo_user = u_name.Text;
                login.lo_ip = Request.UserHostAddress.ToString();
                login.lo_time = System.DateTime.Now;

                // The login is recorded as soon as the credentials match, even if the user then
                // has no roles.
                l.Login_Ip(login);

                //判断该用户是否有角色
                if (dv_roles.Count > 0)
                {
                    List<int> rids = new List<int>();
                    foreach (DataRow row in dv_roles.Table.Rows)
                    {
                        rids.Add(int.Parse(row["r_id"].ToString()));
                    }
                    // Session["r_id"] holds a List<int> with one entry per role row returned for
                    // the user.
                    Session["r_id"] = rids;

                    Response.Redirect("Main.htm");
                }
                else
                {
                    ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('您无权登陆后台!');</script>");
                }
            }
            else
            {
                ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('请输入正确的用户名和密码!');</script>");
            }
        }
    }
}
