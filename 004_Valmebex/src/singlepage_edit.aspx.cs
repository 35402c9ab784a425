/*
 * Edits one Fm_singlepage record chosen by the sid query value. The first request loads its fields
 * and content into the form, and saving copies them into a singlepage entity handed to the
 * business class's Update.
 */
using System;
    using System.Data;
using System.Web.UI;
using Valmebex.Bussiness;
    using Valmebex.EntityClass;
    using System.Web.SessionState;
public partial class admin_singlepage_edit : Valmebex.Bussiness.BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        //默认绑定数据
        if (!IsPostBack)
        {
            //实例化帮助类
            int sid = 0;
            if (Request.QueryString["sid"] != null)
            {
                // int.Parse throws on a non-numeric sid, and a missing sid stays 0 and is queried
                // as sid=0.
                sid = int.Parse(Request.QueryString["sid"].ToString());
            }
            Valmebex.Bussiness.public_select ps = new public_select();
            DataView dv = ps.Getps("Fm_singlepage", "*", "sid=" + sid + "");
            // If no row matches that sid, dv[0] throws.
            stitle.Text = dv[0]["stitle"].ToString();
            skeywords.Text = dv[0]["skeywords"].ToString();
            sintro.Text = dv[0]["sintro"].ToString();
            stemplates.Text = dv[0]["stemplates"].ToString();
            spath.Text = dv[0]["spath"].ToString();
            FCKeditor1.Value = dv[0]["scontent"].ToString();
        }

    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        Valmebex.EntityClass.singlepage item = new Valmebex.EntityClass.singlepage();
        // sid is read again from the query string, so the edit URL must still carry it on
        // postback.
        item.sid = int.Parse(Request.QueryString["sid"].ToString());
        item.stitle = stitle.Text;
        item.skeywords = skeywords.Text;
        item.sintro = sintro.Text;
        item.stemplates = stemplates.Text;
        item.spath = spath.Text;
        item.scontent = FCKeditor1.Value;
        //操作表
        Valmebex.Bussiness.singlepage sp = new Valmebex.Bussiness.singlepage();
        // Only a true result redirects; otherwise the page re-renders with the edited values and
        // no message.
        if (sp.Update(item) == true)
        {
            Response.Redirect(@"Erro.aspx?eid=单页修改成功!&url=singlepage.aspx", false);
        }
    }
}
