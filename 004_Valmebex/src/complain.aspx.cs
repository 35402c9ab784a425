/*
 * Lists every Fm_affiche row with aff_id other than 0, highest id first, in afflist. When an "aid"
 * query value is given, it also shows that notice's title, user, time and content.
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
using Valmebex.EntityClass;


public partial class affiche : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
         if (!IsPostBack)
        {
            Valmebex.Bussiness.public_select fm = new public_select();
           // The ordering is appended after the condition text, so the where argument carries both
           // the filter and the sort.
           afflist .DataSource=fm.Getps("Fm_affiche", "*","aff_id<>0 order by aff_id desc");
           afflist.DataBind();
           if(Request.QueryString["aid"] !=null)
           {
             System.Data.DataView dv= fm.Getps("Fm_affiche", "*", "aff_id=" + int.Parse(Request.QueryString["aid"].ToString()));
             // An unknown aid leaves the detail labels unset while the list still shows.
             if (dv.Count == 0) return;
             afftitle.Text = dv[0]["aff_title"].ToString();
             affuser.Text = dv[0]["aff_user"].ToString();
             afftime.Text = dv[0]["aff_btime"].ToString();
             affcontent.Text = dv[0]["aff_content"].ToString();
           }

        }
    }
}
