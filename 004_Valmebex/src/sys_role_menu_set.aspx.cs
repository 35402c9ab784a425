/*
 * Edits which member menus a role can use. On first load two list boxes are filled from
 * Fm_member_menu, one with parent 1 menus and one with parent 2. The role named by the r_id query
 * value then has its existing menu ids selected, along with two group checkboxes whose menu ids
 * sit in their tooltips. Saving deletes all of the role's power rows and re-adds each selected
 * item. A group's checkbox menu is added only when at least one item in that group was chosen.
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
public partial class admin_user_sys_role_member : Valmebex.Bussiness.BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            Bind();
        }
    }
    /// <summary>
    /// 绑定所需信息
    /// </summary>
    private void Bind()
    {
        public_select p = new public_select();

        List_private.DataSource = p.Getps("Fm_member_menu", "*", "parent=1");
        List_private.DataValueField = "mid";
        List_private.DataTextField = "mname";
        List_private.DataBind();


        List_info.DataSource = p.Getps("Fm_member_menu", "*", "parent=2");
        List_info.DataValueField = "mid";
        List_info.DataTextField = "mname";
        List_info.DataBind();

        if (Request.QueryString["r_id"] != null)
        {
            int rid = int.Parse(Request.QueryString["r_id"].ToString());
            member mem = new member();
            // r_id has passed int.Parse, so only an integer reaches this filter text.
            DataView pr = mem.member_menu("rid=" + rid + "");
            foreach (DataRow dr in pr.Table.Rows)
            {
                if (dr["mid"].ToString() == Check_private.ToolTip)
                {
                    Check_private.Checked = true;
                }
                // Each of the role's menu rows is matched against every list item. A role with no
                // rows leaves everything unselected.
                foreach (ListItem I in List_private.Items)
                {
                    if (I.Value == dr["mid"].ToString())
                    {
                        I.Selected = true;
                    }
                }
                if (dr["mid"].ToString() == Check_info.ToolTip)
                {
                    Check_info.Checked = true;
                }
                foreach (ListItem I in List_info.Items)
                {
                    if (I.Value == dr["mid"].ToString())
                    {
                        I.Selected = true;
                    }
                }
            }

        }
    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        int rid = int.Parse(Request.QueryString["r_id"].ToString());
        member mem = new member();
        Member_power mp = new Member_power();
        mp.rid = rid;
        bool result = false;
        //先清除该角色所有权限
        mem.MemberPowerDel(mp);
        foreach (ListItem l in List_private.Items)
        {
            if (l.Selected)
            {
                mp.mid = int.Parse(l.Value);
                mem.MemberPowerAdd(mp);
                result = true;
            }
        }
        //默认始终选中的一个
        if (result)
        {
            // Picking two parent 1 items adds those two rows plus the Check_private menu. Picking
            // none adds nothing for that group, whatever the checkbox shows.
            mp.mid = int.Parse(Check_private.ToolTip);
            mem.MemberPowerAdd(mp);
            // Reset so that the second group's parent row depends only on its own selections.
            result = false;
        }
        foreach (ListItem l in List_info.Items)
        {
            if (l.Selected)
            {
                mp.mid = int.Parse(l.Value);
                mem.MemberPowerAdd(mp);
                result = true;
            }
        }
        //默认始终选中的一个
        if (result)
        {
            mp.mid = int.Parse(Check_info.ToolTip);
            mem.MemberPowerAdd(mp);
            result = false;
        }
        Response.Redirect("../Erro.aspx?eid=该角色权限信息修改成功!&url=user/sys_role_set.aspx", false);
    }
}
