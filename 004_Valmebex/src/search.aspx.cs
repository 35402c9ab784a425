/*
 * Runs a keyword search from the kw query value and shows one page of results with paging links,
 * elapsed time and hit count. A missing or empty kw redirects to Default.aspx. A missing page
 * value defaults to 1.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Configuration;
using Valmebex.Bussiness;
using Valmebex.Tags;
public partial class search_search : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        #region  页面执行时间

        if (Request.QueryString["kw"] == null || Request.QueryString["kw"].ToString() == "")
        {
            Response.Redirect("Default.aspx");
        }
        else
        {
            DateTime pageload = System.DateTime.Now;

            Valmebex.Tags.Search ch = new Valmebex.Tags.Search();
            ch.Keywords = Request.QueryString["kw"].ToString();
            ch.Pid = int.Parse(Request.QueryString["page"] ?? "1");
            Repeater1.DataSource = ch.PageBind();
            Repeater1.DataBind();
            FormPage.InnerHtml = ch.Page();

            // The measured time covers only the result binding and pager HTML. GetTotal runs after
            // the end time is taken.
            DateTime pagedsload = System.DateTime.Now;
            TimeSpan ts = pagedsload.Subtract(pageload);//页面执行时间
            searchtime.Text = ts.ToString();

            searchtotal.Text = ch.GetTotal().ToString();//搜索到的总记录数
        }
        #endregion
    }
  }
