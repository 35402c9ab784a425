/*
 * Answers posted checks and registrations with short text replies. A posted "username" or "mail"
 * returns "true" when no Fm_user row has that value and "false" otherwise. A post with "u_name"
 * and "u_pass" creates the user with an MD5-hashed password. When the new id is positive, it links
 * the user to role 2 and writes "1"; otherwise it writes "-2". Each branch writes its reply and
 * then flushes and closes the response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using Valmebex.Bussiness;
using Valmebex.EntityClass;

public partial class member_register : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.Form["username"] != null)
        {
            Response.ContentType = "text/html";
            Response.Write(GetUser(Request.Form["username"].ToString()));
            Response.Flush();
            Response.Close();

        }
       
        if (Request.Form["mail"] != null)
        {
            Response.ContentType = "text/html";
            Response.Write(GetMail(Request.Form["mail"].ToString()));
            Response.Flush();
            Response.Close();

        }
        if (Request.Form["u_name"] != null && Request.Form["u_pass"] != null)
        {
            Response.ContentType = "text/html";
            // The password is hashed the same way as in member_login (trim, then MD5), so that the
            // login check matches.
            string password = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(Request.Form["u_pass"].ToString().Trim(), "MD5");
            User regModel = new User();
 

            regModel.u_name = Request.Form["u_name"].ToString().Trim();
            regModel.u_pass =password;
            // "nicheng" must be posted along with "u_name" and "u_pass" for ToString to have a
            // value.
            regModel.u_nc = Request.Form["nicheng"].ToString();
            regModel.u_mail = Request.Form["u_mail"].ToString().Trim();
            sys_user_user bll = new sys_user_user();
            
            // sys_user_add returns the new user id. A value of 0 or less is treated as failure.
            regModel.u_id=bll.sys_user_add(regModel);
            if (regModel.u_id > 0)
            {
                Urcenter urmodel = new Urcenter();
                // New members get role id 2. The login page reads this role link through
                // member_role to set Session["rid"].
                urmodel.r_id = 2;
                urmodel.u_id = regModel.u_id;
                bll.sys_ur_add(urmodel);

                Response.Write("1");
            }
            else
            {
                Response.Write("-2");
            }
            Response.Flush();
            Response.Close();
        }
    }
    /// <summary>
    /// 判断邮箱是否可用
    /// </summary>
    /// <param name="mail"></param>
    /// <returns></returns>
    private string GetMail(string mail)
    {
        public_select fm = new public_select();
        // Single quotes are doubled so the mail stays inside the SQL string literal. For example,
        // o'neil becomes o''neil.
        System.Data.DataView dv = fm.Getps("Fm_user", "u_mail", "u_mail='" + mail.Replace("'", "''") + "'");
        if (dv.Count > 0)
        {
            return "false";
        }
        else
        {
            return "true";
        }
        
    }

    /// <summary>
    /// 判断用户名是否存在
    /// </summary>
    /// <returns></returns>
    private string GetUser(string username)
    {
        public_select fm = new public_select();
        string returnmsg = "";
        // Quotes are doubled as in GetMail, and any matching row means the name is taken.
        System.Data.DataView dv = fm.Getps("Fm_user", "u_name", "u_name='" + username.Replace("'", "''") + "'");
        if (dv.Count > 0)
        {
            returnmsg = "false";
        }
        else
        {
            returnmsg = "true";
        }
        return returnmsg;
    }
    private void UserAdd()
    {

        Response.Write("asdfasd");
    }
    protected void Button1_ServerClick(object sender, EventArgs e)
    {

    }
    protected void Button2_Click(object sender, EventArgs e)
    {

    }
}
