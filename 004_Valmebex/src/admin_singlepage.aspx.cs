/*
 * Admin list of single pages from Fm_singlepage, shown through a paging control, with per-row
 * buttons that regenerate or delete a page. Each button carries the record's sid in its ToolTip,
 * and both handlers parse it to find the record.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

/// <summary>
/// 编辑单页
/// </summary>
public partial class admin_singlepage : Valmebex.Bussiness.BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, postbacks included, with no filter, so the pager is set up before
        // the button click events fire.
        GetPage("");
    }
    /// <summary>
    /// 获得内容
    /// </summary>
    /// <param name="where"></param>
    private void GetPage(string where)
    {
                FormPaging_Rep1.TableName = "Fm_singlepage";
                FormPaging_Rep1.ColName = "sid";
                FormPaging_Rep1.Where = where;
                FormPaging_Rep1.Rep = Repeater1;
                FormPaging_Rep1.Order = 1;
    }
    /// <summary>
    /// 生成页面
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void HtmlWrite_Click(object sender, EventArgs e)
    {
        LinkButton btn = sender as LinkButton;
        Valmebex.Tags.SingleTags st = new Valmebex.Tags.SingleTags();
        // On success it redirects to the shared message page; a false result leaves the page
        // unchanged and shows no message.
        if (st.Analysis_Single(int.Parse(btn.ToolTip)))
        {
            Response.Redirect("Erro.aspx?eid=单页生成成功!&url=singlepage.aspx", false);
        }
    }
    /// <summary>
    /// 删除
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void DeleteBtn_Click(object sender, EventArgs e)
    {
        LinkButton btn = sender as LinkButton;
        int ido = int.Parse(btn.ToolTip);
        Valmebex.Bussiness.public_select select = new Valmebex.Bussiness.public_select();
        // The stored path is read before the delete because the row is gone afterwards; the file
        // is removed from disk only after the row deletion succeeds.
        string spath = select.Getps("Fm_singlepage", "spath", "sid=" + ido + "").Table.Rows[0]["spath"].ToString();
        if (select.Queryps("delete from Fm_singlepage where sid=" + ido + ""))
        {
            ATL.IO.IOStream ios = new ATL.IO.IOStream();
            ios.DeleteFile(Server.MapPath(spath));
            Response.Redirect("Erro.aspx?eid=单页删除成功!&url=singlepage.aspx", false);
        }
    }
}
