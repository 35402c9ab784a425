/*
 * Creates a user and links it to a role. Besides serving the form, Page_Load answers any post
 * carrying a "value" field with plain text: "true" when no user has that name, "false" when one
 * does. It then closes the response. Saving stores the password as an MD5 hash and inserts the
 * user, and only when the new id is positive does it add the user-role link.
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
using Valmebex.EntityClass;
public partial class admin_sys_user_add : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            public_select selbll = new public_select();
            drop_role.DataSource = selbll.Getps("Fm_role", "*", "");
            drop_role.DataTextField = "r_name";
            drop_role.DataValueField = "r_id";
            drop_role.DataBind();

        }

        // This runs on postbacks as well as first loads, ahead of any click handler.
        if (Request.Form["value"] != null)
        {
            Response.ContentType = "text/html";
            Response.Write(GetUser(Request.Form["value"].ToString()));
            Response.Flush();
            Response.Close();
        }

    }

    private string GetUser(string username)
    {
        public_select selbll = new public_select();
        string returnString = "";

        // Single quotes are doubled so that a name such as a'b stays inside the SQL string
        // literal.
        DataView dv = selbll.Getps("Fm_user", "u_name", "u_name='" + username.Replace("'", "''") + "'");
  
        if (dv.Count > 0)
        {
            returnString = "false";
        }
        else
        {
            returnString = "true";
        }
        return returnString;
    }

    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        sys_user_user sysbll = new sys_user_user();
        public_select selbll = new public_select();
        string pass = FormsAuthentication.HashPasswordForStoringInConfigFile(txt_pass.Text.Trim(), "MD5");
 
        User model = new User();
        model.u_name = txt_name.Text.Trim();
        model.u_pass = pass;
        model.u_nc = txt_nichen.Text;
        model.u_mail = txt_email.Text.Trim();
        model.u_id = sysbll.sys_user_add(model);

        if (model.u_id > 0)
        {
            Urcenter urmodel = new Urcenter();
            urmodel.r_id = Int32.Parse(drop_role.SelectedValue);
 	        urmodel.u_id = model.u_id;
            // The redirect happens only when the link insert succeeds; otherwise the page simply
            // re-renders.
            if (sysbll.sys_ur_add(urmodel))
            {
                Response.Redirect("../Erro.aspx?eid=新会员添加成功!&url=user/sys_user_list.aspx" , false);
            }
        }
    }
}
