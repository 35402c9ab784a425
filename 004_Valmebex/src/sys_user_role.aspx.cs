/*
 * Manages roles. A paged grid lists Fm_role_view rows keyed by r_id, and one form both adds roles
 * and edits a role's name and group. Radio1 selects add mode. Radio2 selects edit mode, which
 * needs the role id that row editing stores in hiddle_rid. The grid's edit and delete events
 * refuse role id 1, and the group drop-down is filled from Fm_group on first load and again when a
 * row is picked for editing.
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

public partial class admin_user_sys_user_role : Valmebex.Bussiness.BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The pager is configured on every request, postbacks included, with no filter.
        GetPage("");
        if (!IsPostBack)
        {
            ListBind();
            // Add mode is the default on first load.
            Radio1.Checked = true;
        }
    }
    /// <summary>
    /// 分页绑定
    /// </summary>
    private void GetPage(string where)
    {
        FormPaging1.TableName = "Fm_role_view";
        FormPaging1.ColName = "r_id";
        FormPaging1.Where = where;
        FormPaging1.Gv = GridView1;
    }

    /// <summary>
    /// 列表绑定操作
    /// </summary>
    private void ListBind()
    {
        public_select p = new public_select();
        DropDownList1.DataSource = p.Getps("Fm_group", "*", "");
        DropDownList1.DataTextField = "g_name";
        DropDownList1.DataValueField = "g_id";
        DropDownList1.DataBind();
    }


    
    /// <summary>
    /// 管理角色
    /// </summary>
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        sys_user_role sr = new sys_user_role();
        Role r = new Role();
        if (Radio1.Checked == true)
        {
            r.r_name = txt_rname.Text;
            r.g_id = int.Parse(DropDownList1.SelectedValue);
            if (sr.role_add(r))
            {
                Response.Redirect("../Erro.aspx?eid=新角色信息添加成功!&url=user/sys_user_role.aspx", false);
            }
        }
        else if (Radio2.Checked == true)
        {
            // An empty hidden field means no row has been chosen for editing yet.
            if (hiddle_rid.Value != "")
            {
                r.r_id = int.Parse(hiddle_rid.Value);
                r.r_name = txt_rname.Text;
                r.g_id = int.Parse(DropDownList1.SelectedValue);
                if (sr.role_update(r))
                {
                    Response.Redirect("../Erro.aspx?eid=该角色组信息修改成功!&url=user/sys_user_role.aspx", false);
                }
            }
            else
            {
                Response.Write("<script>alert('请选择需要编辑的用户组');</script>");
            }
        }
    }
    /// <summary>
    /// 编辑行触发事件
    /// </summary>
    protected void GridView1_RowEditing(object sender, GridViewEditEventArgs e)
    {
        public_select s = new public_select();
        // The grid's data keys hold r_id, so gid here is a role id.
        int gid = int.Parse(GridView1.DataKeys[e.NewEditIndex].Value.ToString());
        if (gid != 1)
        {
            DataView dv = s.Getps("Fm_role_view", "*", "r_id=" + gid + "");
            hiddle_rid.Value = gid.ToString();
            // The group id is kept so that the matching item can be reselected after ListBind
            // rebinds the list, which resets its selection.
            ViewState["g_id"] = dv[0]["g_id"].ToString();
            txt_rname.Text = dv[0]["r_name"].ToString();
            Radio2.Checked = true;
            ListBind();
            foreach (ListItem Ly in DropDownList1.Items)
            {
                if (Ly.Value == ViewState["g_id"].ToString())
                {
                    Ly.Selected = true;
                }
            }
        }
        else
        {
            Response.Write("<script>alert('系统默认角色不允许修改');</script>");
        }
    }
    /// <summary>
    /// 删除行触发事件
    /// </summary>
    protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        sys_user_role sr = new sys_user_role();
        int gid = int.Parse(GridView1.DataKeys[e.RowIndex].Value.ToString());
        // Role id 1 cannot be deleted, and a false result from role_del leaves the page without a
        // message.
        if (gid != 1)
        {
            Role r = new Role();
            r.r_id = gid;
            if (sr.role_del(r))
            {
                Response.Redirect("../Erro.aspx?eid=该角色信息删除成功!&url=user/sys_user_role.aspx", false);
            }
        }
        else
        {
            Response.Write("<script>alert('系统默认角色不允许删除');</script>");
        }
    }
}
