/*
 * Builds the admin side menu from the role ids held in Session["r_id"]. It binds the top-level
 * entries (m_parent=0) and, for each one, its children limited to the same roles.
 */
using System;
using Valmebex.Bussiness;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web;
using System.Data;
using System.Web.SessionState;
using Valmebex.EntityClass;
using System.Collections.Generic;

public partial class Left : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            BindMenu();
        }
    }
    private void BindMenu()
    {
        Fm_Admin_Login FAL = new Fm_Admin_Login();
        //定义下列查询条件字符串
        string where1 = "(m_parent=0) and (";
        string where2 = "(m_parent<>0) and (";

        // Each role id adds an r_id test to both clauses, so ids 2 and 5 give "(m_parent=0) and
        // (r_id=2 or r_id=5 )" once the trailing or is cut below.
        List<int> list = Session["r_id"] as System.Collections.Generic.List<int>;
        foreach (int r_id in list)
        {
            where1 = where1 + "r_id=" + r_id.ToString() + " or ";
            where2 = where2 + "r_id=" + r_id.ToString() + " or ";
        }
        // With an empty list there is no "or" to find, so LastIndexOf returns -1 and Remove
        // throws.
        int len1 = where1.LastIndexOf("or");
        where1 = where1.Remove(len1); //去除最后一个or字符串
        where1 += ")";

        int len2 = where2.LastIndexOf("or");
        where2 = where2.Remove(len2);//去除最后一个or字符串
        where2 += ")";
        // This is stored before DataBind because Rep_Menu_ItemDataBound fires during that call and
        // reads it.
        ViewState["subwhere"] = where2;//菜单子级添加where子句
        Rep_Menu.DataSource = FAL.Admin_Menu(where1); 
        Rep_Menu.DataBind();
    }

    //绑定子级菜单
    protected void Rep_Menu_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        Fm_Admin_Login FAL = new Fm_Admin_Login(); 
        string m_id = (e.Item.DataItem as DataRowView)["m_id"].ToString(); 
        Repeater rep_sub = e.Item.FindControl("Rep_sub") as Repeater;
        // The m_id of the parent row narrows the saved role clause to that parent's children.
        rep_sub.DataSource = FAL.Admin_Menu(ViewState["subwhere"].ToString() + " and (m_parent=" + m_id + ")");
        rep_sub.DataBind();
    }
}
