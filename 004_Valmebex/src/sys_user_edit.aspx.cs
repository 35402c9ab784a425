/*
 * Edits a user's nickname, e-mail, password and role, with the user identified by the u_id query
 * value. Page_Load fills the form from Fm_user_view on first load. The save handler reloads that
 * row to compare passwords and to read c_id, the key of the user-role link it updates after the
 * user record.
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

public partial class admin_user_sys_user_edit : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // uid stays 0 when u_id is missing, and it is used as-is in the lookup.
        int uid = 0;

        if (Request.QueryString["u_id"] != null)
        {
            uid = Int32.Parse(Request.QueryString["u_id"].ToString());
        }
 
        if (!IsPostBack)
        {
            public_select selbll = new public_select();
            DataView dv = selbll.Getps("Fm_user_view", "*", "u_id=" + uid + "");

            drop_role.DataSource = selbll.Getps("Fm_role", "*", "");
            drop_role.DataTextField = "r_name";
            drop_role.DataValueField = "r_id";
            drop_role.DataBind();

            Lab_uname.Text = dv[0]["u_name"].ToString();
            txt_nichen.Text = dv[0]["u_nc"].ToString();
            txt_email.Text = dv[0]["u_mail"].ToString();


            // Selects the list item whose value matches the user's current r_id; with no match,
            // the list keeps its default first item.
            foreach (ListItem n in drop_role.Items)
            {
                if (n.Value == dv[0]["r_id"].ToString())
                {
                    n.Selected = true;
                }
            }

        }
    }

    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        public_select selbll = new public_select();
        sys_user_user sysbll = new sys_user_user();
        // Unlike Page_Load, this parses u_id without a null check, so a missing value throws here.
        int uid = Int32.Parse(Request.QueryString["u_id"].ToString());
        DataView userdv = selbll.Getps("Fm_user_view", "*", "u_id=" + uid + "");

        string _pa = "";

        // The password rules are: a new password needs the old one; an old password, when given,
        // must hash to the stored value; and if both checks pass, a blank new password keeps the
        // stored hash. Example: with the old and new fields both blank, the existing hash is saved
        // unchanged.
        if (txt_newpass.Text.Trim() != "" && txt_pass.Text.Trim() == "")
        {
            Response.Write("<script>alert('请输入原密码!');</script>");
        }
        else if (txt_pass.Text.Trim() != "" && userdv[0]["u_pass"].ToString() != FormsAuthentication.HashPasswordForStoringInConfigFile(txt_pass.Text.Trim(), "MD5"))
        {
            Response.Write("<script>alert('请输入正确的原密码!');</script>");
        }
        else
        {
            if (txt_newpass.Text.Trim() != "")
            {
                _pa = FormsAuthentication.HashPasswordForStoringInConfigFile(txt_newpass.Text.Trim(), "MD5");
            }
            else
            {
                _pa = userdv[0]["u_pass"].ToString();
            } 

            User model = new User();
            model.u_id = uid;
            model.u_name = Lab_uname.Text;
            model.u_pass = _pa;
            model.u_nc = txt_nichen.Text;
            model.u_mail = txt_email.Text;

            // The role link is updated only after the user update succeeds, and each failure
            // writes its own alert.
            if (sysbll.sys_user_update(model))
            {
                Urcenter urmodel = new Urcenter();
                urmodel.c_id = Int32.Parse(userdv[0]["c_id"].ToString());
                urmodel.u_id = uid;
                urmodel.r_id = Int32.Parse(drop_role.SelectedValue);
                if (sysbll.sys_ur_update(urmodel))
                {
                    Response.Redirect("../Erro.aspx?eid=该会员记录修改成功!&url=user/sys_user_list.aspx", false);
                }
                else
                {
                    Response.Write("<script>alert('角色修改失败!');</script>");
                }
             }
            else
            {
                Response.Write("<script>alert('...............!');</script>");
            }
        }
    }
}
