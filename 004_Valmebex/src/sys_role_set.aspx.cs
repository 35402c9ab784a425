/*
 * Lets an administrator pick a role from the group chosen in Radio_group and opens the matching
 * permission editor. Bind reloads Drop_role on first load and whenever the group changes.
 * LinkButton1_Click looks up the role's group name, sends roles of the member group to
 * sys_role_member.aspx and all others to sys_role_admin.aspx, and passes r_id.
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
public partial class admin_user_sys_role_set : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            Bind();
        }

    }
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        if (Drop_role.Items.Count == 0) return;
        public_select selbll = new public_select();
        DataView dv = selbll.Getps("Fm_role_view", "g_name", "r_id=" + Int32.Parse(Drop_role.SelectedValue) + "");
        // Assumes the view returns at least one row for the selected role; dv[0] throws otherwise.
        if (dv[0]["g_name"].ToString() == "会员组")
        {
            Response.Redirect("sys_role_member.aspx?r_id=" + Int32.Parse(Drop_role.SelectedValue) + "", false);
        }
        else
        {
            Response.Redirect("sys_role_admin.aspx?r_id=" + Int32.Parse(Drop_role.SelectedValue) + "", false);
        }
    }


    protected void Radio_group_SelectedIndexChanged(object sender, EventArgs e)
    {
        Bind();
    }

    private void Bind()
    {
        public_select selbll = new public_select();

        Drop_role.DataSource = selbll.Getps("Fm_role_view", "*", "g_id=" + Int32.Parse(Radio_group.SelectedValue) + "");
        Drop_role.DataTextField = "r_name";
        Drop_role.DataValueField = "r_id";
        Drop_role.DataBind();

    }
}
