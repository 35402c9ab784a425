/*
 * Loads one Fm_link row into an edit form on first request and writes the edited values back when
 * the image button is clicked. The row is picked by the lid query value. Bind fills the controls
 * from that row. ImageButton1_Click rebuilds a Link entity from the same controls and passes it to
 * sys_link.Link_Update, which is followed by a redirect to the message page on success.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valmebex.Bussiness;
using Valmebex.EntityClass;

public partial class Admin_Link_Update : Valmebex.Bussiness.BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Binding only on the first request keeps posted-back edits from being overwritten by
        // stored values before the click handler reads them.
        if (!IsPostBack)
        {
            Bind();
        }
    }

    private void Bind()
    {
        public_select ps = new public_select();

        DataView dv = ps.Getps("Fm_link", "*", "link_id=" + int.Parse(Request.QueryString["lid"].ToString())+"");

        int LinkType = 0;
        // link_type is compared as text, so only the string "True" counts as set.
        if (dv[0]["link_type"].ToString() == "True")
        {
            LinkType = 1;
        }

        foreach (ListItem li in RadioButtonList1.Items)
        {
            // (LinkType == 1).ToString() yields "True" or "False", so a stored true selects the
            // radio item whose Value is "True".
            if (li.Value == (LinkType == 1).ToString())
            {
                li.Selected = true;
            }
        }
        TextBox2.Text = dv[0]["link_name"].ToString();
        TextBox3.Text = dv[0]["link_url"].ToString();
        TextBox4.Text = dv[0]["link_logo"].ToString();
        TextBox5.Text = dv[0]["link_px"].ToString();
        TextBox6.Text = dv[0]["link_intro"].ToString();
    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        Valmebex.Bussiness.sys_link l = new Valmebex.Bussiness.sys_link();

        Valmebex.EntityClass.Link link = new Valmebex.EntityClass.Link();

        link.link_id = int.Parse(Request.QueryString["lid"].ToString());
        link.link_name = TextBox2.Text;
        link.link_px = int.Parse(TextBox5.Text);
        link.link_url = TextBox3.Text;
        // bool.Parse needs the selected item's value to be "True" or "False" (any case), the same
        // values Bind matches on.
        link.link_type = bool.Parse(RadioButtonList1.SelectedItem.Value);
        link.link_logo = TextBox4.Text;
        link.link_intro = TextBox6.Text;

        if (l.Link_Update(link))
        {
            Response.Redirect("Erro.aspx?eid=友情连接信息修改成功!&url=Link_List.aspx", true);
        }
    }
}
