/*
 * Regenerates the site's static home page from a chosen template and keeps that choice in
 * config/templates.xml. On first load the stored template name fills temp_index. The button
 * renders that template through Temp_Index.Get_Index, writes ../index.html, and then saves the
 * name back.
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
using ATL.IO;
using Valmebex.Tags;
public partial class admin_htm_index : Valmebex.Bussiness.BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            Xml_work xml = new Xml_work();
            DataTable dt = xml.Xml_Reader(Server.MapPath("../config/templates.xml"), "templates");
            temp_index.Text = dt.Rows[0]["index"].ToString();
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        IOStream io = new IOStream();

        Temp_Index Ti = new Temp_Index();

        string path = Server.MapPath("../templates/");

        string index = Ti.Get_Index(path, temp_index.Text.Trim());

        if (io.WriteFile(Server.MapPath("../index.html"), index))
        {
            Lab_info.Text = "首页生成成功!<a href='/index.html' target='_blank'>预览</a>";
        }

        Xml_work xml = new Xml_work();

        DataTable dt = xml.Xml_Reader(Server.MapPath("../config/templates.xml"), "templates");
        if (dt != null)
        {
            // Only the first row of the templates table is read and changed. The name is saved
            // whether or not the page write succeeded.
            dt.Rows[0]["index"] = temp_index.Text;
            xml.Xml_Update(Server.MapPath("../config/templates.xml"), "templates", dt);
        }
    }
}
