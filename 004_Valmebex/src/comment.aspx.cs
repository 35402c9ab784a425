/*
 * Lists comments through a paging control and deletes them either by checked rows or by document
 * id. Page_Load configures the pager on every request, postbacks included, with an empty filter.
 * Button1 deletes each checked comment, reading its id from the checkbox tooltip. Button2 deletes
 * every comment of the document whose id is typed in.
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

public partial class admin_comment : Valmebex.Bussiness.BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Bind("");
    }

    /// <summary>
    /// 列表绑定
    /// </summary>
    /// <param name="where">指定新闻状态</param>
    private void Bind(string where)
    {
        FormPaging_Rep1.TableName = "Fm_comment_view";
        FormPaging_Rep1.ColName = "comid";
        FormPaging_Rep1.Rep = Repeater1;
        FormPaging_Rep1.Where = where;
        FormPaging_Rep1.Order = 1;
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        Valmebex.Bussiness.Comments comments = new Valmebex.Bussiness.Comments();
        Valmebex.EntityClass.Comments com = new Valmebex.EntityClass.Comments();
        foreach (RepeaterItem item in Repeater1.Items)
        {
            CheckBox check_select = item.FindControl("Check_Select") as CheckBox;
            if (check_select.Checked == true)
            {
                // One entity is reused, and only comid is reset before each delete call.
                com.comid = int.Parse(check_select.ToolTip);
                comments.CommentDel(com);
            }
        }
        // The redirect happens even when no box was checked, because CommentDel results are
        // ignored.
        Response.Redirect("Erro.aspx?eid=所选评论删除成功!&url=comment.aspx", false);
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Valmebex.Bussiness.Comments comments = new Valmebex.Bussiness.Comments();
        Valmebex.EntityClass.Comments com = new Valmebex.EntityClass.Comments();
        // int.Parse throws on an empty or non-numeric document id.
        com.docid = int.Parse(txtdocid.Text);
        if (comments.CommentDelToDoc(com))
        {
            Response.Redirect("Erro.aspx?eid=该文章下所有评论删除成功!&url=comment.aspx", false);
        }
    }
}
