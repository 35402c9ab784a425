/*
 * Builds the member-center menu for the role held in Session["rid"]. Without a role the page
 * redirects to login.aspx. Otherwise it binds the top-level menu rows (parent 0) for that role.
 * Then, for each bound parent item, Rep_parent_ItemDataBound fills its nested Rep_sub with the
 * rows whose parent equals that item's mid.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valmebex.Bussiness;
public partial class member_left : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["rid"] == null)
        {
            // Response.Redirect with one argument ends the response, so the menu is not bound for
            // visitors without a role.
            Response.Redirect("login.aspx");
        }
        if (!IsPostBack)
        {
            BindMenu();
            
        }
    }
    protected void Rep_parent_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        member bll = new member();
         
        // Each parent row's mid becomes the parent filter for its child menu.
        int mid=int .Parse((e.Item.DataItem as  System.Data.DataRowView)["mid"].ToString());
        Repeater rep_sub = e.Item.FindControl("Rep_sub") as Repeater;
        rep_sub.DataSource = bll.member_menu("parent <>0 and rid=" + int.Parse(Session["rid"].ToString()) + " and parent=" + mid + "");
        rep_sub.DataBind();
 
    }
    private void BindMenu()
    {
        member bll = new member();
        int rid=int .Parse(Session["rid"].ToString());
        Rep_parent.DataSource = bll.member_menu("parent=0 and rid="+rid+"");
        Rep_parent.DataBind();
    }
}
