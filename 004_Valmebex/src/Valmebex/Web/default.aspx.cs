/*
 * Edits the default template names kept in config/templates.xml. On first load, Page_Load copies
 * the five fields of the templates entries into text boxes. ImageButton1_Click writes the five
 * boxes back as one row and redirects with a confirmation.
 */
namespace Valmebex.Web
{
    using Valmebex.Bussiness;
    using System;
    using System.Data;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class admin_htm_temp_default : BasePage
    {
        protected ImageButton ImageButton1;
        protected TextBox txtarticle;
        protected TextBox txtdefault;
        protected TextBox txtindex;
        protected TextBox txtlist;
        protected TextBox txtsearch;
        protected HtmlForm form1;

        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            Xml_work _work = new Xml_work();
            string filepath = base.Server.MapPath("../") + "config/templates.xml";
            // Table_Create supplies an empty table for the templates entries; exactly one row is
            // added, so only that row is passed to Xml_Update.
            DataTable dt = _work.Table_Create(filepath, "templates");
            DataRow row = dt.NewRow();
            row["index"] = this.txtindex.Text;
            row["default"] = this.txtdefault.Text;
            row["list"] = this.txtlist.Text;
            row["article"] = this.txtarticle.Text;
            row["search"] = this.txtsearch.Text;
            dt.Rows.Add(row);
            _work.Xml_Update(filepath, "templates", dt);
            base.Response.Redirect("Erro.aspx?eid=默认模板设置成功!&url=htm_temp_default.aspx", true);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                // With several entries the loop leaves the boxes showing the last one; with none,
                // the boxes keep their markup values.
                foreach (DataRow row in new Xml_work().Xml_Reader(base.Server.MapPath("../") + "config/templates.xml", "templates").Rows)
                {
                    this.txtindex.Text = row["index"].ToString();
                    this.txtdefault.Text = row["default"].ToString();
                    this.txtlist.Text = row["list"].ToString();
                    this.txtarticle.Text = row["article"].ToString();
                    this.txtsearch.Text = row["search"].ToString();
                }
            }
        }
    }
}
