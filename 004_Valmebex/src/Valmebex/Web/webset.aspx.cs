/*
 * Edits the single site settings record. On first load, Page_Load fills the text boxes and two
 * radio lists from the first row of Fm_webset. btn_save_Click writes every field back through
 * Webset_Update as the record with sid 1. It then redirects to Erro.aspx with a success or failure
 * message.
 */
namespace Valmebex.Web
{
    using Valmebex.Bussiness;
    using Valmebex.EntityClass;
    using System;
    using System.Data;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class Admin_sys_webset : BasePage
    {
        protected ImageButton btn_save;
        protected TextBox banquan;
        protected TextBox beian;
        protected TextBox html;
        protected RadioButtonList member;
        protected TextBox uppath;
        protected TextBox web_intro;
        protected TextBox web_keyword;
        protected TextBox webname;
        protected TextBox weburl;
        protected TextBox indexname;
        protected RadioButtonList tougao;
        protected HtmlForm form1;

        protected void btn_save_Click(object sender, ImageClickEventArgs e)
        {
            sys_webset _webset = new sys_webset();
            // sid is fixed at 1, so the save always targets that record, whichever row the form
            // was filled from.
            Valmebex.EntityClass.Webset webset = new Valmebex.EntityClass.Webset
            {
                sid = 1,
                webname = this.webname.Text,
                weburl = this.weburl.Text,
                title = this.indexname.Text,
                uppath = this.uppath.Text,
                keyword = this.web_keyword.Text,
                intro = this.web_intro.Text,
                banquan = this.banquan.Text,
                beian = this.beian.Text,
                html = this.html.Text
            };     
            // Radio values must parse as booleans ("true" or "false", case-insensitive), and they
            // are stored as 1 or 0. bool.Parse throws if nothing is selected, because
            // SelectedValue is then empty.
            if (bool.Parse(this.member.SelectedValue))
            {
                webset.member = 1;
            }
            else
            {
                webset.member = 0;
            }
            if (bool.Parse(this.tougao.SelectedValue))
            {
                webset.tougao = 1;
            }
            else
            {
                webset.tougao = 0;
            }
            if (_webset.Webset_Update(webset))
            {
                // Passing false lets the rest of the page lifecycle run instead of ending the
                // response at once.
                base.Response.Redirect("Erro.aspx?eid=系统基本设置信息修改成功!&url=sys_webset.aspx", false);
            }
            else
            {
                // The failure redirect returns to the current URL so the form can be retried.
                base.Response.Redirect("Erro.aspx?eid=系统基本设置信息修改失败!&url=" + base.Request.Url.AbsoluteUri, false);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                public_select _select = new public_select();
                // dv[0] requires at least one row in Fm_webset.
                DataView dv = _select.Getps("Fm_webset", "*", "");
                this.webname.Text = dv[0]["webname"].ToString();
                this.weburl.Text = dv[0]["weburl"].ToString();
                this.indexname.Text = dv[0]["title"].ToString();
                this.uppath.Text = dv[0]["uppath"].ToString();
                this.web_keyword.Text = dv[0]["keyword"].ToString();
                this.web_intro.Text = dv[0]["intro"].ToString();
                this.banquan.Text = dv[0]["banquan"].ToString();
                this.beian.Text = dv[0]["beian"].ToString();
                this.html.Text = dv[0]["html"].ToString();
                foreach (ListItem i in this.member.Items)
                {
                    // The stored value is lowercased before comparing, so "True" selects the item
                    // whose value is "true", which also keeps it in the form bool.Parse reads on
                    // save.
                    if (i.Value == dv[0]["member"].ToString().ToLower())
                    {
                        i.Selected = true;
                    }
                }
                foreach (ListItem item in this.tougao.Items)
                {
                    if (item.Value == dv[0]["tougao"].ToString().ToLower())
                    {
                        item.Selected = true;
                    }
                }
            }
        }
    }
}
