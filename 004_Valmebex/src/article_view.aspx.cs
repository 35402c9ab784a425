/*
 * Renders a document chosen by the docid query value; int.Parse throws when that value is missing
 * or not a number.
 */
using System;

/// <summary>
/// 前台文章页: 用栏目的内容模板显示文档
/// </summary>
public partial class article_view : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Write(new Valmebex.Tags.HtmlWrite().Render(int.Parse(Request.QueryString["docid"])));
    }
}
