/*
 * Lists users through FormPaging1, with filtering, editing and deletion. Filters travel in the
 * "where" query value, in a compact form built by Button2_Click and the two dropdown handlers. On
 * every request, Page_Load turns that value into a SQL condition with BuildWhere and passes it to
 * GetPage. Each search or filter change redirects back to this page rather than rebinding in
 * place.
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
public partial class admin_user_sys_user_list : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            public_select selbll = new public_select();

            DropDownList2.DataSource = selbll.Getps("Fm_role", "*", "");
            DropDownList2.DataTextField = "r_name";
            DropDownList2.DataValueField = "r_id";
            DropDownList2.DataBind();
            // The placeholder inserted at index 0 has a value equal to its text, which the
            // dropdown handlers use to recognise the no-filter choice.
            DropDownList2.Items.Insert(0, "所有组");

            DropDownList3.DataSource = selbll.Getps("Fm_group", "*", "");
            DropDownList3.DataTextField = "g_name";
            DropDownList3.DataValueField = "g_id";
            DropDownList3.DataBind();
            DropDownList3.Items.Insert(0, "所有级别");
        }

        string whe = "";
        if (Request.QueryString["where"] != null && Request.QueryString["where"].ToString() != "")
        {
            whe = BuildWhere(Request.QueryString["where"].ToString());
        }
        GetPage(whe);
    }

    /// <summary>
    /// Accepts only two shapes and returns "" for anything else, which leaves the list unfiltered.
    /// The first is "$col$like$'*key*'" for u_name, r_name or g_name; the second is "$col=N" for
    /// r_id or g_id, where N is a valid integer. Example: "$r_id=3" becomes " r_id=3".
    /// </summary>
    private static string BuildWhere(string raw)
    {
        foreach (string col in new string[] { "u_name", "r_name", "g_name" })
        {
            string prefix = "$" + col + "$like$'*";
            // The length test leaves room for the trailing *' after the prefix, so the Substring
            // length is never negative.
            if (raw.Length >= prefix.Length + 2 && raw.StartsWith(prefix, StringComparison.Ordinal) && raw.EndsWith("*'", StringComparison.Ordinal))
            {
                string key = raw.Substring(prefix.Length, raw.Length - prefix.Length - 2);
                // Doubled quotes from Button2_Click are first collapsed, then every quote is
                // doubled again; $ becomes a space and * becomes the SQL % wildcard. Example:
                // typed a'b is sent as $u_name$like$'*a''b*' and comes back as u_name like
                // '%a''b%'.
                key = key.Replace("''", "'").Replace("'", "''").Replace("$", " ").Replace("*", "%");
                return " " + col + " like '%" + key + "%'";
            }
        }
        foreach (string col in new string[] { "r_id", "g_id" })
        {
            string prefix = "$" + col + "=";
            int id;
            if (raw.StartsWith(prefix, StringComparison.Ordinal) && Int32.TryParse(raw.Substring(prefix.Length), out id))
            {
                return " " + col + "=" + id;
            }
        }
        return "";
    }


    private void GetPage(string where)
    {
        FormPaging1.TableName = "Fm_user_view";
        FormPaging1.ColName = "u_id";
        FormPaging1.Where = where;
        FormPaging1.Gv = GridView1;
    }

    protected void GridView1_RowEditing(object sender, GridViewEditEventArgs e)
    {
        Response.Redirect("sys_user_edit.aspx?u_id=" + Int32.Parse(GridView1.DataKeys[e.NewEditIndex].Value.ToString()) + "", false);
    }
    protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        sys_user_user sysbll = new sys_user_user();
        User model = new User();
        model.u_id = Int32.Parse(GridView1.DataKeys[e.RowIndex].Value.ToString());

        if (sysbll.sys_user_del(model))
        {
            Response.Redirect("../Erro.aspx?eid=该会员记录删除成功!&url=user/sys_user_list.aspx", false);
        } 
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        sys_user_user sysbll = new sys_user_user();
        User model = new User();

        // Walks only the rows of the current page, reusing one User object and replacing u_id
        // before each delete. The redirect does not depend on the delete results.
        int count = GridView1.Rows.Count;
        for (int i = 0; i < count; i++)
        {
            CheckBox ck = GridView1.Rows[i].FindControl("CheckBox1") as CheckBox;
            if (ck.Checked)
            {
                model.u_id = Int32.Parse(GridView1.DataKeys[i].Value.ToString());
                sysbll.sys_user_del(model);
            }
        }
        Response.Redirect("../Erro.aspx?eid=所选会员记录删除成功!&url=user/sys_user_list.aspx", false);
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        //查询方法 $作为表、字段 的分隔符，允许用星号(*)通配符
        string whe = "";
        string key = TextBox1.Text.Replace("'", "''");
        if (DropDownList1.SelectedValue == "1")
        {
            whe = "$u_name$like$'*" + key + "*'";
        }
        else if (DropDownList1.SelectedValue == "2")
        {
            whe = "$r_name$like$'*" + key + "*'";
        }
        else
        {
            whe = "$g_name$like$'*" + key + "*'";
        }

        // UrlEncode lets the $, * and quote characters survive the round trip through the query
        // string.
        System.Web.HttpContext.Current.Response.Redirect("sys_user_list.aspx?where=" + Server.UrlEncode(whe), false);
    }

    protected void Button3_Click(object sender, EventArgs e)
    {
        System.Web.HttpContext.Current.Response.Redirect("sys_user_list.aspx", false);
    }
    protected void DropDownList2_SelectedIndexChanged(object sender, EventArgs e)
    {
        string whe = "";
        // Text returns the selected value, and the placeholder's value is its text. Choosing the
        // placeholder therefore sends an empty where, and Page_Load skips filtering.
        if (DropDownList2.Text != "所有组")
        {
            whe = "$r_id=" + Int32.Parse(DropDownList2.SelectedValue) + "";
        }
        System.Web.HttpContext.Current.Response.Redirect("sys_user_list.aspx?where=" + whe, false);
    }
    protected void DropDownList3_SelectedIndexChanged(object sender, EventArgs e)
    {
        string whe = "";
        if (DropDownList3.Text != "所有级别")
        {
            whe = "$g_id=" + Int32.Parse(DropDownList3.SelectedValue) + "";
        }
        System.Web.HttpContext.Current.Response.Redirect("sys_user_list.aspx?where=" + whe, false);
    }
}
