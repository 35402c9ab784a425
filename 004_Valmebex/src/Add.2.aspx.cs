/*
 * Admin form that builds a Link entity from text boxes and a radio list and passes it to
 * sys_link.Link_Add. On success it redirects to Erro.aspx with a success message. When the call
 * returns false, the page shows no message.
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

public partial class Admin_Link_Add : Valmebex.Bussiness.BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        sys_link link = new sys_link();
        Link lin = new Link();
        lin.link_name = TextBox2.Text;
        // int.Parse throws on an empty or non-numeric sort-order field, so nothing is saved then.
        lin.link_px = int.Parse(TextBox5.Text);
        lin.link_url = TextBox3.Text;
        lin.link_type = bool.Parse(RadioButtonList1.SelectedItem.Value);
        lin.link_logo = TextBox4.Text;
        lin.link_intro = TextBox6.Text;
        if (link.Link_Add(lin))
        {
            Response.Redirect("Erro.aspx?eid=新友情连接信息添加成功!&url=Link_Add.aspx",true);
        }
    }
}
