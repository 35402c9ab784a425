/*
 * Lists the signed-in member's own documents, optionally filtered by a title keyword, by passing a
 * filter string to a paging control bound to a repeater.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valmebex.Bussiness;
public partial class member_articlelist : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["membername"] == null)
        {
            Response.Redirect("login.aspx");
        }
        // Single quotes are doubled so the name stays inside the SQL string literal; the keyword
        // is handled the same way.
        string where = "username='"+Session["membername"].ToString().Replace("'", "''")+"'";
        if (Request.QueryString["kw"] != null)
        {
            where = where + "and title like '%"+Request.QueryString["kw"].ToString().Replace("'", "''")+"%'";
           
        }
        GetPage(where);
    }
    
    private void GetPage(string where)
    {
        FormPaging_Rep1.TableName = "Fm_model_view";
        FormPaging_Rep1.ColName = "docid";
        FormPaging_Rep1.Where = where;
        FormPaging_Rep1.Rep = Repeater1;

    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // The search goes through the query string, so Page_Load rebuilds the filter from kw on
        // the next request.
        Response.Redirect("articlelist.aspx?kw=" + Server.UrlEncode(keyword.Text));
    }
}
