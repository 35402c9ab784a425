/*
 * Manages the Fm_author and Fm_source lookup lists. The page lists existing entries, creates blank
 * input boxes for new names on request, inserts every non-blank box on save, and deletes whatever
 * is selected in either list. Button2 and Button5 only generate repeater rows, and
 * ImageButton1_Click later reads those rows, so boxes must be requested before saving or nothing
 * is inserted. Every write ends with a redirect to Erro.aspx that returns to this page, which
 * reloads both lists.
 */
using Valmebex.Bussiness;
using System;
    using System.Data;
    using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
public partial class admin_art_so_au_edit : BasePage
{
    #region load
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack) //首次加载时运行
        {
            // The where text is empty, so every author and source row is bound, and au_id and
            // so_id become the item values read by the delete handlers.
            Valmebex.Bussiness.public_select ps = new public_select();
            DataView dv_alist = ps.Getps(@"Fm_author", @"*", @"");
            List_author.DataSource = dv_alist;
            List_author.DataTextField = @"au_name";
            List_author.DataValueField = @"au_id";
            List_author.DataBind();
            DataView dv_slist = ps.Getps(@"Fm_source", @"*", @"");
            List_source.DataSource = dv_slist;
            List_source.DataTextField = @"so_name";
            List_source.DataValueField = @"so_id";
            List_source.DataBind(); 
        }
    }
    #endregion


    #region 添加作者输入框
    protected void Button2_ServerClick(object sender, EventArgs e)
    {
        DataTable dt = new DataTable();
        DataColumn dc1 = new DataColumn();
        dc1.ColumnName = "dc1";
        dt.Columns.Add(dc1);//添加datacolumn，
        dc1.DataType = DbType.Int16.GetType();
        // A blank or non-numeric count is swallowed and leaves t1 at 0, so the repeater is bound
        // to an empty table and shows no boxes.
        int t1 = 0; try { t1 = int.Parse(TextBox1.Text.Trim()); }
        catch { }
        // The rows only give Repeater1 something to repeat: an entry of 3 yields rows 1, 2 and 3
        // and three author boxes, while zero or a negative count yields none.
        for (int i = 1; i <= t1; i++)
        {
            DataRow dr = dt.NewRow();
            dr["dc1"] = i;
            dt.Rows.Add(dr);
        }
        Repeater1.DataSource = dt;
        Repeater1.DataBind();
    }
    #endregion

    #region 添加来源
    protected void Button5_ServerClick(object sender, EventArgs e)
    {
        DataTable dt = new DataTable();
        DataColumn dc1 = new DataColumn();
        dc1.ColumnName = "dc1";
        dt.Columns.Add(dc1);//添加datacolumn，
        dc1.DataType = DbType.Int16.GetType();

        // As with the author count, unparsable text leaves t1 at 0.
        int t1 = 0; try { t1 = int.Parse(TextBox2.Text.Trim()); }
        catch { }
        for (int i = 1; i <= t1; i++)
        {
            DataRow dr = dt.NewRow();
            dr["dc1"] = i;
            dt.Rows.Add(dr);
        }
        Repeater2.DataSource = dt;
        Repeater2.DataBind();
    }
    #endregion

    #region 保存添加
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        Valmebex.Bussiness.public_select ps = new public_select();
        // Repeater items are rebuilt from view state on this postback, so these are the boxes
        // rendered by the last Button2 click.
        foreach (RepeaterItem ri in Repeater1.Items)
        {
            TextBox txt = ri.FindControl(@"txt_auname") as TextBox;
            if (txt.Text != "")
            {
                // Doubling single quotes keeps a typed name such as it's inside one quoted SQL
                // literal, and blank boxes are skipped.
                ps.Queryps(@"insert into Fm_author(au_name) values('" + txt.Text.Replace("'", "''") + "')");
            }
        }
        foreach (RepeaterItem ri in Repeater2.Items)
        {
            TextBox txt = ri.FindControl(@"txt_soname") as TextBox;
            if (txt.Text != "")
            {
                ps.Queryps(@"insert into Fm_source(so_name) values('" + txt.Text.Replace("'", "''") + "')");
            }
        }
        Response.Redirect(@"Erro.aspx?eid=新纪录保存成功!&url=art_so_au_edit.aspx");
    }
    #endregion

    protected void Button1_Click(object sender, EventArgs e)
    {
        Valmebex.Bussiness.public_select ps = new public_select();
        foreach (ListItem li in List_author.Items)
        {
            if (li.Selected == true)
            {
                // int.Parse on the item value lets only numeric ids into the delete text, and each
                // selected author is removed with its own statement.
                ps.Queryps(@"delete from Fm_author where au_id=" + int.Parse(li.Value) + @"");
            }
        }
        Response.Redirect(@"Erro.aspx?eid=作者信息删除成功!&url=art_so_au_edit.aspx");
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        Valmebex.Bussiness.public_select ps = new public_select();
        foreach (ListItem li in List_source.Items)
        {
            if (li.Selected == true)
            {
                // Works like the author delete, applied to each selected source id.
                ps.Queryps(@"delete from Fm_source where so_id=" + int.Parse(li.Value) + @"");
            }
        }
        Response.Redirect(@"Erro.aspx?eid=来源信息删除成功!&url=art_so_au_edit.aspx");
    }
}
