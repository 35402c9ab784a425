/*
 * Admin form that adds an ad record and uploads ad images. On first load the ad-category drop-down
 * is filled from Fm_adclass, showing acname and storing acid. ImageButton1 saves an ad built from
 * the form, but only when at least one category exists. btn_save stores an uploaded image and puts
 * its site-relative path into txt_pic, so the later add click saves that path.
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
public partial class admin_ad_add : Valmebex.Bussiness.BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            public_select p = new public_select();
            Drop_adclass.DataSource = p.Getps("Fm_adclass", "*", "");
            Drop_adclass.DataTextField = "acname";
            Drop_adclass.DataValueField = "acid";
            Drop_adclass.DataBind();
        }
    }
    /// <summary>
    /// 添加广告
    /// </summary>
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        if (Drop_adclass.Items.Count > 0)
        {
            Valmebex.EntityClass.ad addne = new Valmebex.EntityClass.ad();
            addne.acid = int.Parse(Drop_adclass.SelectedValue);
            addne.adletter = txt_letter.Text;
            addne.adpic = txt_pic.Text;
            addne.adjs = txt_js.Text;
            addne.adurl = txt_url.Text;
            Valmebex.Bussiness.ad addad = new Valmebex.Bussiness.ad();
            addad.ADD(addne);
            Response.Redirect("Erro.aspx?eid=广告添加成功!&url=ad_add.aspx", false);
        }
        else
        {
            Response.Write("<script>alert('请先添加广告分类!');</script>");
        }
    }
    protected void btn_save_Click(object sender, EventArgs e)
    {
        string ext = System.IO.Path.GetExtension(this.FileUpload1.FileName).ToLower();
        // Allowed extensions come from the pipe-separated img_type column of the first art_set
        // row. Wrapping both sides in pipes forces whole-entry matches: '.jpg' becomes '|jpg|',
        // which matches '|gif|jpg|png|' but not '|jpeg|'.
        if (ext == "" || !("|" + new Xml_work().Xml_Reader(Server.MapPath("../config/art_config.xml"), "art_set").Rows[0]["img_type"] + "|").Contains("|" + ext.Substring(1) + "|"))
        {
            Response.Write("<script>alert('请选择有效的图片格式');</script>");
            return;
        }
        string path = Server.MapPath("../");
        DateTime time = DateTime.Now;
        // The file name is the current local time down to milliseconds, followed by the
        // lower-cased extension.
        string adpath = "/upload/ad/" + time.ToString("yyyyMMddHHmmssfff") + ext;
        FileUpload1.SaveAs(path + adpath);
        txt_pic.Text = adpath;
    }
  }
