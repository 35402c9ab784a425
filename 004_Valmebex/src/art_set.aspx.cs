/*
 * Loads the upload and watermark settings of the art_set table in config/art_config.xml into the
 * form on the first request, and writes the form back to the same file on save. GetConfig reads
 * row 0 into text boxes and radio pairs, then fills DropColor from config/Color.xml.
 * ImageButton1_Click builds one new row with the same column names and passes it to Xml_Update.
 * Each radio pair stores the Value of whichever button is checked, so load and save round-trip
 * through those Value strings.
 */
using Valmebex.Bussiness;
using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Web.SessionState;
public partial class Admin_art_set : BasePage
{
    #region page load
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack) //首次加载时运行
        {
            // Running only on the first request keeps postbacks from overwriting what the user
            // typed and from adding the colour items a second time.
            GetConfig();
        }
    }
    #endregion

    #region 获取配置文件
    private void GetConfig()
    {
        Xml_work xw = new Xml_work();
        string path = Server.MapPath(@"../config/art_config.xml");
        DataTable dt = xw.Xml_Reader(path, @"art_set");
        // Only row 0 is used, and a table with no rows makes Rows[0] throw
        // IndexOutOfRangeException.
        txt_path.Text = dt.Rows[0]["up_path"].ToString();
        txt_type.Text = dt.Rows[0]["img_type"].ToString();
        txt_size.Text = dt.Rows[0]["up_size"].ToString();
        // Any stored tr_fs other than Radio8's Value, including an empty one, checks Radio9; the
        // same rule applies to wz_tp with Radio6 and Radio7 below.
        if (dt.Rows[0]["tr_fs"].ToString() == Radio8.Value)
        {
            Radio8.Checked = true;
        }
        else
        {
            Radio9.Checked = true;
        }
        txt_height.Text = dt.Rows[0]["img_height"].ToString();
        txt_width.Text = dt.Rows[0]["img_width"].ToString();
        if (dt.Rows[0]["wz_tp"].ToString() == Radio6.Value)
        {
            Radio6.Checked = true;
        }
        else
        {
            Radio7.Checked = true;
        }
        txt_wenzi.Text = dt.Rows[0]["sy_wenzi"].ToString();
        txt_img.Text = dt.Rows[0]["img_path"].ToString();
        string wz = dt.Rows[0]["weizhi"].ToString();
        txtcolor.Text = dt.Rows[0]["color"].ToString();
        txtfontsize.Text = dt.Rows[0]["fontsize"].ToString();
        // Every item whose Value equals the stored weizhi is selected, and if none matches the
        // list is left with no selection.
        foreach (ListItem li in RadioWz.Items)
        {
            if (li.Value == wz)
            {
                li.Selected = true;
            }
        }
        //颜色
        DataTable colortable = xw.Xml_Reader(Server.MapPath(@"../") + @"config/Color.xml", @"items");
        //遍历输出颜色项
        foreach (DataRow dr_classp in colortable.Rows)
        {
            // Each column of each row in Color.xml becomes one item whose text and value are the
            // same cell, so a table of 2 rows by 3 columns adds 6 colours.
            foreach (DataColumn dc_classfy in colortable.Columns)
            {
                ListItem listitem = new ListItem();
                listitem.Value = dr_classp[dc_classfy.ColumnName].ToString();
                listitem.Text = dr_classp[dc_classfy.ColumnName].ToString();
                DropColor.Items.Add(listitem);
            }
        }
        ListItem li_n = new ListItem();
        li_n.Text = @"选择颜色";
        li_n.Value = @"Null";
        // The placeholder with value Null is inserted at index 0 after the loop, so it sits above
        // all loaded colours.
        DropColor.Items.Insert(0, li_n);
    }
    #endregion


    #region  保存配置
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        Xml_work xw = new Xml_work();
        string path = Server.MapPath(@"../config/art_config.xml");
        // Only one row is added to this table before Xml_Update writes it under art_set.
        DataTable dt = xw.Table_Create(path, @"art_set");
        DataRow dr = dt.NewRow();
        dr["up_path"] = txt_path.Text;
        dr["img_type"] = txt_type.Text;
        dr["up_size"] = txt_size.Text;
        if (Radio8.Checked == true)
        {
            dr["tr_fs"] = Radio8.Value;
        }
        else
        {
            dr["tr_fs"] = Radio9.Value;
        }
        dr["img_height"] = txt_height.Text;
        dr["img_width"] = txt_width.Text;
        if (Radio6.Checked == true)
        {
            dr["wz_tp"] = Radio6.Value;
        }
        else
        {
            dr["wz_tp"] = Radio7.Value;
        }
        dr["sy_wenzi"] = txt_wenzi.Text;
        dr["img_path"] = txt_img.Text;
        dr["weizhi"] = RadioWz.SelectedValue;
        dr["fontsize"] = txtfontsize.Text;
        dr["color"] = txtcolor.Text;
        dt.Rows.Add(dr);
        xw.Xml_Update(path, @"art_set", dt);
        // After saving, the browser goes to Erro.aspx with a message in eid and art_set.aspx as
        // the url to return to.
        Response.Redirect(@"Erro.aspx?eid=附件上传设置成功!&url=art_set.aspx");
    } 
    #endregion
}
