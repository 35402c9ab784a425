/*
 * Lets a user post a new site announcement. On first load the user box is prefilled from the
 * session name. The image button builds an Affiche from the form, stamps it with the current time,
 * and passes it to sys_affiche.Affiche_Add. The result picks which message and follow-on URL
 * Erro.aspx receives.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valmebex.Bussiness;
using Valmebex.EntityClass;

public partial class Admin_sys_affiche_add : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Prefilling only on first load keeps a name the user typed from being overwritten on
        // postback.
        if (!IsPostBack)
        {
            if (Session["uname"] != null)
            {
                aff_user.Text = Session["uname"].ToString();
            }

        }

    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        sys_affiche sys = new sys_affiche();
        Affiche aff = new Affiche();
        aff.aff_user = aff_user.Text;
        aff.aff_title = aff_title.Text;
        aff.aff_content = aff_content.Value;
        aff.aff_btime = DateTime.Now;
        aff.aff_look =0;
        if (sys.Affiche_Add(aff))
        {
            Response.Redirect("Erro.aspx?eid=网站新公告信息添加成功!&url=sys_affiche_list.aspx", true);
        }
        else 
        {
            Response.Redirect("Erro.aspx?eid=网站新公告信息添加失败!&url=" + this.Request.Url.AbsoluteUri, true);
        }
    }
}
