/*
 * Lists Fm_link rows through FormPaging_Rep1 into Repeater1 and deletes a link when its row's
 * LinkButton is clicked.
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

public partial class Admin_Link_List : Valmebex.Bussiness.BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GetPage("");
    }

    private void GetPage(string where)
    {
        FormPaging_Rep1.TableName = "Fm_link";
        FormPaging_Rep1.ColName = "link_id";
        // Where is set to empty regardless of the argument.
        FormPaging_Rep1.Where = "";
        FormPaging_Rep1.Rep = Repeater1;
    }
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        Valmebex.Bussiness.sys_link l = new Valmebex.Bussiness.sys_link();

        LinkButton LK = sender as LinkButton;

        Valmebex.EntityClass.Link link = new Valmebex.EntityClass.Link();
        // Each button carries its link's id in ToolTip, and that id selects the row to delete.
        link.link_id = int.Parse(LK.ToolTip);

        if (l.Link_Del(link))
        {
            Response.Redirect("Erro.aspx?eid=友情连接信息删除成功!&url=Link_List.aspx", true);
        }
    }
}
