/*
 * Edits which menu entries a role may reach. Six checkbox-and-list pairs each stand for one
 * top-level menu: the checkbox ToolTip holds that menu's id, and the list holds its child menus.
 * On first load, ListBind fills the lists from get_menu, and Role_Select then marks the entries
 * the role already has, so ListBind must run first. Saving deletes every permission row of the
 * role, then writes back each selected child plus the parent id of any group with a selection.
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
public partial class admin_user_sys_role_admin : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            ListBind();
            Role_Select();
        }
    }

    /// <summary>
    /// Reads the role id from the r_id query value, using 0 when it is absent, and walks the role's
    /// permission rows. Each row's m_id is compared as text against all six checkbox ToolTips and
    /// every list item value, so one row can mark a checkbox, a list item or both.
    /// </summary>
    private void Role_Select()
    {
        sys_user_role sysbll = new sys_user_role();
        int r_id = 0;
        if (Request.QueryString["r_id"] != null)
        {
            // Int32.Parse throws on a non-numeric r_id, and the exception goes to
            // Application_Error.
            r_id = Int32.Parse(Request.QueryString["r_id"].ToString());
        }
        DataView dv = sysbll.get_role(r_id) as DataView;
        for (int i = 0; i < dv.Count; i++)
        {

            string a_m_id = dv[i]["m_id"].ToString();

            // A match on the ToolTip means the role holds the top-level menu itself.
            if (a_m_id == Check_sys.ToolTip)
            {
                Check_sys.Checked = true;
            }
            foreach (ListItem list_item1 in List_sys.Items)
            {
                if (a_m_id == list_item1.Value)
                {
                    list_item1.Selected = true;
                }
            }


            if (a_m_id == Check_art.ToolTip)
            {
                Check_art.Checked = true;
            }
            foreach (ListItem list_item1 in List_art.Items)
            {
                if (a_m_id == list_item1.Value)
                {
                    list_item1.Selected = true;
                }
            }

            if (a_m_id == Check_htm.ToolTip)
            {
                Check_htm.Checked = true;
            }
            foreach (ListItem list_item1 in List_htm.Items)
            {
                if (a_m_id == list_item1.Value)
                {
                    list_item1.Selected = true;
                }
            }

            if (a_m_id == Check_user.ToolTip)
            {
                Check_user.Checked = true;
            }
            foreach (ListItem list_item1 in List_user.Items)
            { 
                if (list_item1.Value == a_m_id)
                {
                    list_item1.Selected = true;
                }
            }

            if (a_m_id == Check_mb.ToolTip)
            {
                Check_mb.Checked = true;
            }
            foreach (ListItem list_item1 in List_mb.Items)
            {
                if (a_m_id == list_item1.Value)
                {
                    list_item1.Selected = true;
                }
            }

            if (a_m_id == Check_oh.ToolTip)
            {
                Check_oh.Checked = true;
            }
            foreach (ListItem list_item1 in List_oh.Items)
            {
                if (a_m_id == list_item1.Value)
                {
                    list_item1.Selected = true;
                }
            }
        }

    }

    /// <summary>
    /// Each block parses a checkbox ToolTip as the parent menu id, asks get_menu for its children
    /// and appends one item per row, with m_name as text and m_id as value. Items are written
    /// through Items[i], which lines up with the newly added item only while the list started
    /// empty.
    /// </summary>
    private void ListBind()
    {
        sys_user_role sysbll = new sys_user_role();
 
        // Int32.Parse throws FormatException if the ToolTip is not a whole number, which stops the
        // whole page load.
        int t_id = Int32.Parse(Check_sys.ToolTip);
        DataView dv1 = sysbll.get_menu(t_id) as DataView;
        for (int i = 0; i < dv1.Count; i++)
        {
            List_sys.Items.Add(new ListItem());
            List_sys.Items[i].Text = dv1[i]["m_name"].ToString();
            List_sys.Items[i].Value = dv1[i]["m_id"].ToString();
        }

        int t_id1 = Int32.Parse(Check_art.ToolTip);
        DataView dv2 = sysbll.get_menu(t_id1) as DataView;
        for (int i = 0; i < dv2.Count; i++)
        {
            List_art.Items.Add(new ListItem());
            List_art.Items[i].Text = dv2[i]["m_name"].ToString();
            List_art.Items[i].Value = dv2[i]["m_id"].ToString();
        }

        int t_id2 = Int32.Parse(Check_user.ToolTip);
        DataView dv3 = sysbll.get_menu(t_id2) as DataView;
        for (int i = 0; i < dv3.Count; i++)
        {
            List_user.Items.Add(new ListItem());
            List_user.Items[i].Value = dv3[i]["m_id"].ToString();
            List_user.Items[i].Text = dv3[i]["m_name"].ToString();
        }

        int t_id3 = Int32.Parse(Check_htm.ToolTip);
        DataView dv4 = sysbll.get_menu(t_id3) as DataView;
        for (int i = 0; i < dv4.Count; i++)
        {
            List_htm.Items.Add(new ListItem());
            List_htm.Items[i].Text = dv4[i]["m_name"].ToString();
            List_htm.Items[i].Value = dv4[i]["m_id"].ToString();
        }

        int t_id4 = Int32.Parse(Check_mb.ToolTip);
        DataView dv5 = sysbll.get_menu(t_id4) as DataView;
        for (int i = 0; i < dv5.Count; i++)
        {
            List_mb.Items.Add(new ListItem());
            List_mb.Items[i].Text = dv5[i]["m_name"].ToString();
            List_mb.Items[i].Value = dv5[i]["m_id"].ToString();
        }

        int t_id5 = Int32.Parse(Check_oh.ToolTip);
        DataView dv6 = sysbll.get_menu(t_id5) as DataView;
        for (int i = 0; i < dv6.Count; i++)
        {
            List_oh.Items.Add(new ListItem());
            List_oh.Items[i].Text = dv6[i]["m_name"].ToString();
            List_oh.Items[i].Value = dv6[i]["m_id"].ToString();
        }
    }

    /// <summary>
    /// Rewrites the permissions of the role named by the r_id query value, which is 0 when absent.
    /// Role 1 is never changed; an alert script is written instead.
    /// </summary>
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        sys_user_role sysbll = new sys_user_role();

        int r_id = 0;
        if (Request.QueryString["r_id"] != null)
        {
            r_id = Int32.Parse(Request.QueryString["r_id"].ToString());
        }

        if (r_id != 1)
        {
            // One Power object is reused for every insert: r_id stays fixed, and only m_id is
            // overwritten before each power_add call.
            Power model = new Power();
            //先删除此角色权限时在添加
            model.r_id = r_id;
            // Deleting first means entries left unselected drop out simply by not being re-added.
            sysbll.power_del_role(model);
            //顶级分类
            bool yiyou = false;
            // yiyou records whether any child in the current group was selected, and it is reset
            // after each parent insert so the next group starts clean. Example: if List_art has
            // children 5 and 7 selected and Check_art's ToolTip is 2, rows (r_id,5), (r_id,7) and
            // (r_id,2) are added.
            foreach (ListItem check0 in List_sys.Items)
            {
                if (check0.Selected)
                {
                    model.m_id = Int32.Parse(check0.Value);
                    sysbll.power_add(model);
                    yiyou = true;
                }
            }
            // The parent is added once per group, and only when a child was picked; the checkbox's
            // own Checked state is not read here.
            if (yiyou)
            {
                model.m_id = Int32.Parse(Check_sys.ToolTip);
                sysbll.power_add(model);
                yiyou = false;
            }

            foreach (ListItem check1 in List_art.Items)
            {
                if (check1.Selected)
                {
                    model.m_id = Int32.Parse(check1.Value);
                    sysbll.power_add(model);
                    yiyou = true;
                }
            }
            if (yiyou)
            {
                model.m_id = Int32.Parse(Check_art.ToolTip);
                sysbll.power_add(model);
                yiyou = false;
            }

            foreach (ListItem check2 in List_htm.Items)
            {
                if (check2.Selected)
                {
                    model.m_id = Int32.Parse(check2.Value);
                    sysbll.power_add(model);
                    yiyou = true;
                }
            }
            if (yiyou)
            {
                model.m_id = Int32.Parse(Check_htm.ToolTip);
                sysbll.power_add(model);
                yiyou = false;
            }

            foreach (ListItem check3 in List_user.Items)
            {
                if (check3.Selected)
                {
                    model.m_id = Int32.Parse(check3.Value);
                    sysbll.power_add(model);
                    yiyou = true;
                }
            }
            if (yiyou)
            {
                model.m_id = Int32.Parse(Check_user.ToolTip);
                sysbll.power_add(model);
                yiyou = false;
            }

            foreach (ListItem check4 in List_mb.Items)
            {
                if (check4.Selected)
                {
                    model.m_id = Int32.Parse(check4.Value);
                    sysbll.power_add(model);
                    yiyou = true;
                }
            }
            if (yiyou)
            {
                model.m_id = Int32.Parse(Check_mb.ToolTip);
                sysbll.power_add(model);
                yiyou = false;
            }

            foreach (ListItem check5 in List_oh.Items)
            {
                if (check5.Selected)
                {
                    model.m_id = Int32.Parse(check5.Value);
                    sysbll.power_add(model);
                    yiyou = true;
                }
            }
            if (yiyou)
            {
                model.m_id = Int32.Parse(Check_oh.ToolTip);
                sysbll.power_add(model);
                yiyou = false;
            }

            // Passing false means the response is not ended by a thread abort. The message and the
            // return page travel to Erro.aspx in the query string.
            Response.Redirect("../Erro.aspx?eid=该角色权限信息修改成功!&url=user/sys_role_set.aspx", false);

        }
        else
        {
            // Only the alert is written; no permission rows are touched for role 1.
            Response.Write("<script>alert('系统默认角色不允许修改');</script>");
        }
    }
}
