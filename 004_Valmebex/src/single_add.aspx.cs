/*
 * Copies the single-page form fields and the editor's HTML into an entity and saves it through the
 * business-layer ADD. On success it redirects to the message page, which leads back to this form.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valmebex.Bussiness;
using Valmebex.EntityClass;
using FredCK.FCKeditorV2;

public partial class admin_single_add : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    //单页添加方法
    protected void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        Valmebex.EntityClass.singlepage sp = new Valmebex.EntityClass.singlepage();
        sp.stitle = stitle.Text;
        sp.skeywords = skeywords.Text;
        sp.sintro = sintro.Text;
        sp.stemplates = stemplates.Text;
        sp.spath = spath.Text;
        sp.scontent = FCKeditor1.Value;

        Valmebex.Bussiness.singlepage single = new Valmebex.Bussiness.singlepage();
        if (single.ADD(sp))
        {           
            // endResponse false finishes the request without aborting the thread; a failed save
            // simply re-renders the page.
            Response.Redirect("Erro.aspx?eid=单页添加成功!&url=single_add.aspx",false);
        }
    }

}
