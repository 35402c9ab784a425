/*
 * Uploads an image, makes a thumbnail of it, and keeps only the thumbnail. Button1_Click checks
 * size and extension against art_config.xml and saves the original under
 * up_path/images/yyyy/MM/dd. It then picks the thumbnail size from the radio buttons and asks
 * Images.Thumbnail for the thumbnail. The thumbnail's root-relative path goes into Image1 and
 * Hidden1. The original is then deleted. The class derives from Page, not BasePage.
 */
namespace Valmebex.Web
{
    using ATL.IO;
    using ATL.Picture;
    using Valmebex.Bussiness;
    using System;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class admin_tupian_upload : Page
    {
        protected Button Button1;
        protected HtmlInputRadioButton Radio_cause;
        protected HtmlInputRadioButton Radio_Customize;
        protected HtmlInputRadioButton Radio_Set;
        protected HtmlInputText txt_height;
        protected HtmlInputText txt_width;
        protected FileUpload FileUpload1;
        protected Label Label1;
        protected HtmlImage Image1;
        protected HtmlInputHidden Hidden1;
        protected HtmlForm form1;

        protected void Button1_Click(object sender, EventArgs e)
        {
            DataTable table = this.GetXml();
            string str3 = table.Rows[0]["img_type"].ToString();
            char[] separator = new char[] { '|' };
            // img_type lists extensions without dots, split on "|"; each gets a leading dot and is
            // compared with the lowercased upload extension.
            string[] strArray = str3.Split(separator);
            string str4 = Path.GetExtension(this.FileUpload1.FileName).ToLower();
            bool flag = false;
            for (int i = 0; i < strArray.Length; i++)
            {
                if (str4 == ("." + strArray[i].ToString()))
                {
                    flag = true;
                }
            }
            // Whole kilobytes by integer division: with up_size 200, 205823 bytes passes and
            // 205824 is rejected; this test runs before the extension test.
            if ((this.FileUpload1.PostedFile.ContentLength / 0x400) > int.Parse(table.Rows[0]["up_size"].ToString()))
            {
                base.Response.Write("<script>alert('请选择小于 " + table.Rows[0]["up_size"].ToString() + "KB 的图片');</script>");
            }
            else if (!flag)
            {
                base.Response.Write("<script>alert('请选择有效的图片格式');</script>");
            }
            else
            {
                // The base folder is the application root plus up_path, and padded month and day
                // give folders such as .../images/2024/03/05.
                string path = base.Server.MapPath("~/") + table.Rows[0]["up_path"].ToString();
                DateTime now = DateTime.Now;
                string str6 = now.Year.ToString();
                now = DateTime.Now;
                string str7 = now.Month.ToString();
                if (str7.Length == 1)
                {
                    str7 = "0" + str7;
                }
                now = DateTime.Now;
                string str8 = now.Day.ToString();
                if (str8.Length == 1)
                {
                    str8 = "0" + str8;
                }
                path = path + "/images/" + str6 + "/" + str7 + "/" + str8;
                IOStream stream = new IOStream();
                if (!File.Exists(path))
                {
                    stream.CreateFolder(path);
                }
                // The original keeps its own file name, so a same-named upload on the same day
                // lands on the same path.
                string str9 = path + @"/" + this.FileUpload1.FileName;
                this.FileUpload1.SaveAs(str9);
                // Default size is 120 by 120. The radio buttons are checked in order, so if
                // several are checked the later one wins. Customize parses the text boxes with
                // int.Parse, which throws on blank input.
                int width = 120;
                int height = 120;
                if (this.Radio_Set.Checked)
                {
                    width = int.Parse(table.Rows[0]["img_width"].ToString());
                    height = int.Parse(table.Rows[0]["img_height"].ToString());
                }
                if (this.Radio_Customize.Checked)
                {
                    width = int.Parse(this.txt_width.Value);
                    height = int.Parse(this.txt_height.Value);
                }
                // Original size is read from the saved file. Dispose releases the file that
                // Image.FromFile holds open, which File.Delete below needs.
                if (this.Radio_cause.Checked)
                {
                    System.Drawing.Image image = System.Drawing.Image.FromFile(str9);
                    width = image.Width;
                    height = image.Height;
                    image.Dispose();
                }
                Images images = new Images();
                string str10 = images.Thumbnail(str9, width, height);
                // Removing the MapPath("../") prefix and adding "/" turns the thumbnail's file
                // path into a root-relative URL.
                str10 = "/" + str10.Replace(base.Server.MapPath("../"), "");
                this.Image1.Src = str10;
                this.Image1.Width = width;
                this.Image1.Height = height;
                this.Hidden1.Value = str10;
                // Only the thumbnail is kept; the full-size upload is removed once the thumbnail
                // exists.
                if (File.Exists(str9))
                {
                    File.Delete(str9);
                }
            }
        }

        private DataTable GetXml()
        {
            Xml_work _work = new Xml_work();
            string filepath = base.Server.MapPath("../config/art_config.xml");
            return _work.Xml_Reader(filepath, "art_set");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Set on every request, including postbacks.
            this.Label1.Text = "原图预览:";
        }
    }
}
