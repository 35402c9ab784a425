/*
 * Manages advertisements. A paged grid lists them; selecting a row shows its fields read-only, and
 * editing a row fills the same table for changes. The image button then writes those changes back
 * through Valmebex.Bussiness.ad.Update. btn_save uploads the picture on its own, saves it under
 * /upload/ad/ and puts only its relative path into txt_pic, so that path is stored only when the
 * update button is clicked. The hidden field adid carries the edited row's key from the edit
 * postback to the update postback.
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

public partial class admin_ad : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            public_select ps = new public_select();
            Drop_adclass.DataSource = ps.Getps("Fm_adclass","*","");
            Drop_adclass.DataTextField = "acname";
            Drop_adclass.DataValueField = "acid";
            Drop_adclass.DataBind();
            // The edit table stays hidden until a grid row is selected or edited.
            edittab.Visible = false;
        }
        // Runs on every request, postbacks included, so the paging control is set up before its
        // own events and rendering; an empty condition is passed.
        GetPage("");
    }
    private void GetPage(string where)
    {

        FormPaging1.TableName = "Fm_adclass_ad";
        FormPaging1.ColName = "adid";
        FormPaging1.Where = where;
        FormPaging1.Gv = GridView_ad;

    }
    protected void btn_save_Click(object sender, EventArgs e)
    {
        //广告图片上传
        string ext = System.IO.Path.GetExtension(this.FileUpload1.FileName).ToLower();
        // The extension is checked against the pipe-separated img_type list from art_config.xml.
        // Wrapping both sides in pipes matches whole entries only: ".JPG" becomes "jpg", and
        // "|jpg|" is found in "|gif|jpg|" while "|jp|" is not. The empty check runs first, so
        // Substring(1) never sees an empty string.
        if (ext == "" || !("|" + new Xml_work().Xml_Reader(Server.MapPath("../config/art_config.xml"), "art_set").Rows[0]["img_type"] + "|").Contains("|" + ext.Substring(1) + "|"))
        {
            Response.Write("<script>alert('请选择有效的图片格式');</script>");
            return;
        }
        string file_dir ;
        file_dir =Server.MapPath("../");
        file_dir +="/upload/ad/";
        // One timestamp is captured so the saved file name and the path put into txt_pic carry the
        // same 17-digit stamp.
        DateTime nowtime=DateTime.Now;
        file_dir +=nowtime.ToString("yyyyMMddHHmmssfff") + ext;
        this.FileUpload1.SaveAs(file_dir);
        string ad_pic;
        ad_pic ="/upload/ad/" + nowtime.ToString("yyyyMMddHHmmssfff") + ext;
        txt_pic.Text = ad_pic;
    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        //修改广告信息
        if (Drop_adclass.Items.Count > 0) 
        {
            Valmebex.EntityClass.ad ad = new Valmebex.EntityClass.ad();
            ad.acid = int.Parse(Drop_adclass.SelectedValue);
            ad.adletter = txt_letter.Text;
            ad.adpic = txt_pic.Text;
            ad.adjs = txt_js.Text;
            ad.adurl = txt_url.Text;
            // Needs RowEditing to have filled adid on an earlier postback; an empty value makes
            // int.Parse throw.
            ad.adid = int.Parse(adid.Value);
            Valmebex.Bussiness.ad   a = new Valmebex.Bussiness.ad();
            a.Update(ad);
            // Passing false lets the rest of the page lifecycle finish instead of aborting the
            // response.
            Response.Redirect("Erro.aspx?eid=广告信息编辑完成!&url=ad.aspx",false);
        }
        else
        {
            Response.Write("<script>alert('请先添加广告分类!');</script>");
        }
       
    }
    protected void GridView_ad_SelectedIndexChanging(object sender, GridViewSelectEventArgs e)
    {
        //查看该广告信息
        public_select ps = new public_select();
        // Cell 0 of the grid row holds the ad key; dv[0] expects at least one matching row.
        DataView dv = ps.Getps("Fm_ad", "*", "adid="+GridView_ad.Rows[e.NewSelectedIndex].Cells[0].Text);
        edittab.Visible = true;
        // View mode hides the upload and save controls and disables the inputs, so the panel is
        // read-only.
        btn_save.Visible = false;
        FileUpload1.Visible = false;
        ImageButton1.Visible = false;
        Drop_adclass.Enabled = false;
        // Clearing first leaves only the stored class selected, since a DropDownList allows one
        // selected item.
        Drop_adclass.ClearSelection();
        foreach (ListItem a in Drop_adclass.Items)
        {
            if ( a.Value == dv[0]["acid"].ToString())
            {
                a.Selected = true;
            }
        }
        txt_letter.Enabled = false;
        txt_letter.Text = dv[0]["adletter"].ToString();
        txt_pic.Enabled = false;
        txt_pic.Text = dv[0]["adpic"].ToString();
        txt_js.Enabled = false;
        txt_js.Text = dv[0]["adjs"].ToString();
        txt_url.Enabled = false;
        txt_url.Text = dv[0]["adurl"].ToString();

    }
    protected void GridView_ad_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        //删除该广告
        Valmebex.Bussiness.public_select ps = new public_select();
        // The redirect happens only when the delete reports success; otherwise the page simply
        // re-renders.
        if (ps.Queryps("delete from Fm_ad where adid=" + GridView_ad.Rows[e.RowIndex].Cells[0].Text))
        {
            Response.Redirect("Erro.aspx?eid=该广告删除成功!&url=ad.aspx",false);
        }
    }
    protected void GridView_ad_RowEditing(object sender, GridViewEditEventArgs e)
    {
        edittab.Visible = true;
        public_select ps = new public_select();
        DataView dv = ps.Getps("Fm_ad", "*", "adid=" + GridView_ad.Rows[e.NewEditIndex].Cells[0].Text);
        // Kept for ImageButton1_Click, which parses it as the key of the row to update.
        adid.Value = dv[0]["adid"].ToString();
        btn_save.Visible = true;
        FileUpload1.Visible = true;
        ImageButton1.Visible = true;
        Drop_adclass.Enabled = true;
        Drop_adclass.ClearSelection();
        foreach (ListItem a in Drop_adclass.Items)
        {
            if (a.Value == dv[0]["acid"].ToString())
            {
                a.Selected = true;
            }
        }
        txt_letter.Enabled = true;
        txt_letter.Text = dv[0]["adletter"].ToString();
        txt_pic.Enabled = true;
        txt_pic.Text = dv[0]["adpic"].ToString();
        txt_js.Enabled = true;
        txt_js.Text = dv[0]["adjs"].ToString();
        txt_url.Enabled = true;
        txt_url.Text = dv[0]["adurl"].ToString();
    }
}
