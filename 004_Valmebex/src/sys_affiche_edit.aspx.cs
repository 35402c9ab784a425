/*
 * Edits one announcement chosen by aff_id in the query string. The first load fills the form from
 * Fm_affiche, and the save handler sends the edited values to Affiche_Update.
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

public partial class Admin_sys_affiche_edit : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {           
            public_select ps = new public_select();
            // A missing or non-numeric aff_id throws here, and dv[0] assumes the record exists.
            int id = int.Parse(Request.QueryString["aff_id"].ToString());
            DataView dv = ps.Getps("Fm_affiche", "*", "aff_id=" + id + "");
            aff_title.Text = dv[0]["aff_title"].ToString();
            aff_user.Text = dv[0]["aff_user"].ToString();           
            aff_content.Value = dv[0]["aff_content"].ToString();
        }
    }
    protected void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        sys_affiche sa = new sys_affiche();
        Valmebex.EntityClass.Affiche af = new Valmebex.EntityClass.Affiche();

        af.aff_id = int.Parse(Request.QueryString["aff_id"].ToString());
        af.aff_user = aff_user.Text;
        af.aff_title = aff_title.Text;
        af.aff_content = aff_content.Value;
        // Saving overwrites aff_btime with the server's current time, so every edit resets it.
        af.aff_btime = DateTime.Now;       
        if(sa.Affiche_Update(af))
        {            
            // Only success redirects; a failed update leaves the user on this page with no
            // message.
            Response.Redirect("Erro.aspx?eid=网站公告信息编辑成功!&url=sys_affiche_list.aspx",true);
        }

    }
}
