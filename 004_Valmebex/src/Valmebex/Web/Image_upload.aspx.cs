/*
 * Takes an uploaded image, checks it against limits read from config/art_config.xml, saves it
 * under a dated folder, and can stamp a text or image watermark on it. upload_Click reads the
 * settings through GetXml on every click and uses only the first row. If the file is too large or
 * its extension is not listed, it writes a script alert and stops. Otherwise it builds the folder
 * and file name from the current time, saves the file, and applies the watermark if configured. It
 * then puts the same root-relative path into the preview image and the hidden field.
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
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class admin_Image_upload : BasePage
    {
        protected Button upload;
        protected HtmlImage imglook;
        protected HtmlInputHidden imgpath;
        protected FileUpload imgupload;
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reads the art_set entries of art_config.xml into a table; callers read Rows[0], so the
        /// file needs at least one art_set entry.
        /// </summary>
        private DataTable GetXml()
        {
            Xml_work _work = new Xml_work();
            string filepath = base.Server.MapPath("../config/art_config.xml");
            return _work.Xml_Reader(filepath, "art_set");
        }

        protected void upload_Click(object sender, EventArgs e)
        {
            DataTable table = this.GetXml();
            string str3 = table.Rows[0]["img_type"].ToString();
            char[] separator = new char[] { '|' };
            // img_type holds extensions without dots separated by "|", such as "jpg|png"; each
            // gets a leading dot and is compared with the lowercased extension of the upload, so
            // "a.JPG" matches "jpg".
            string[] strArray = str3.Split(separator);
            string str4 = Path.GetExtension(this.imgupload.FileName).ToLower();
            bool flag = false;
            for (int i = 0; i < strArray.Length; i++)
            {
                if (str4 == ("." + strArray[i].ToString()))
                {
                    flag = true;
                }
            }
            // Integer division rounds down to whole kilobytes: with up_size 200, 205823 bytes
            // gives 200 and passes, while 205824 bytes gives 201 and is rejected. The size test
            // comes first, so an oversized file with a bad extension gets only the size alert.
            if ((this.imgupload.PostedFile.ContentLength / 0x400) > int.Parse(table.Rows[0]["up_size"].ToString()))
            {
                base.Response.Write("<script>alert('请选择小于 " + table.Rows[0]["up_size"].ToString() + "KB 的图片');</script>");
            }
            else if (!flag)
            {
                base.Response.Write("<script>alert('请选择有效的图片格式');</script>");
            }
            else
            {
                // Files go below the parent of this page's folder, in upload/images/yyyy/MM/dd;
                // month and day are padded to two digits, so month 3 and day 5 give .../03/05.
                string path = base.Server.MapPath("../");
                string str6 = "upload/";
                DateTime now = DateTime.Now;
                string str7 = now.Year.ToString();
                now = DateTime.Now;
                string str8 = now.Month.ToString();
                if (str8.Length == 1)
                {
                    str8 = "0" + str8;
                }
                now = DateTime.Now;
                string str9 = now.Day.ToString();
                if (str9.Length == 1)
                {
                    str9 = "0" + str9;
                }
                str6 = str6 + "images/" + str7 + "/" + str8 + "/" + str9;
                IOStream stream = new IOStream();
                if (!File.Exists(str6))
                {
                    stream.CreateFolder(path + str6);
                }
                // The name joins folder, "/", year, padded month, padded day, then unpadded hour,
                // minute and second, then the original file name with no separators; at 9:07:03
                // the time part is "973". Each part reads the clock separately.
                object[] nameParts = new object[9];
                nameParts[0] = str6;
                nameParts[1] = "/";
                nameParts[2] = str7;
                nameParts[3] = str8;
                nameParts[4] = str9;
                now = DateTime.Now;
                nameParts[5] = now.Hour.ToString();
                now = DateTime.Now;
                nameParts[6] = now.Minute.ToString();
                nameParts[7] = DateTime.Now.Second;
                nameParts[8] = this.imgupload.FileName;
                string localpath = string.Concat(nameParts);
                this.imgupload.SaveAs(path + localpath);
                // The watermark step runs only when tr_fs is exactly the lowercase string "true".
                if (table.Rows[0]["tr_fs"].ToString() == "true")
                {
                    Images images = new Images();
                    // wz_tp equal to this literal selects a text watermark, drawn from sy_wenzi
                    // with fontsize and a named colour; any other value selects the image
                    // watermark. weizhi gives the position in both cases.
                    if (table.Rows[0]["wz_tp"].ToString() == "文字")
                    {
                        Color objColor = Color.FromName(table.Rows[0]["color"].ToString());
                        images.LetterWatermark(path + localpath, int.Parse(table.Rows[0]["fontsize"].ToString()), table.Rows[0]["sy_wenzi"].ToString(), objColor, table.Rows[0]["weizhi"].ToString());
                    }
                    else
                    {
                        // img_path is appended directly to "..", so it is expected to begin with
                        // "/".
                        string watermark = base.Server.MapPath(".." + table.Rows[0]["img_path"].ToString());
                        images.ImageWatermark(path + localpath, watermark, table.Rows[0]["weizhi"].ToString());
                    }
                }
                // The leading "/" turns the saved relative path into a root-relative URL.
                this.imglook.Src = "/" + localpath;
                this.imgpath.Value = "/" + localpath;
            }
        }
    }
}
