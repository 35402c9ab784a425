/*
 * Serves a captcha image: a four-digit code is drawn from a cryptographic random generator, stored
 * in session under "CheckCode" for a later comparison, and drawn into a GIF that replaces the
 * page's output. Page_Load runs both steps on every request, so each load issues a new code and
 * overwrites the previous session value.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace SCard
{
    public partial class ValidateCode : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            CreateCheckCodeImage(GenerateCheckCode());
        }

        private string GenerateCheckCode()
        {
            string checkCode = String.Empty;
            System.Security.Cryptography.RNGCryptoServiceProvider random = new System.Security.Cryptography.RNGCryptoServiceProvider();
            byte[] buffer = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                random.GetBytes(buffer);
                // Masking with int.MaxValue clears the sign bit so the remainder below falls in 0
                // to 9; e.g. bytes reading as -7 become 2147483641, and 2147483641 % 10 = 1 gives
                // the digit '1'.
                int number = BitConverter.ToInt32(buffer, 0) & int.MaxValue;
                char code = (char)('0' + (char)(number % 10));
                Response.Write(number);
                checkCode += code.ToString();
            }
            //设置session
            Session["CheckCode"] = checkCode;
            return checkCode;
        }

        private void CreateCheckCodeImage(string checkCode)
        {
            // A null or blank code produces no image, and the response keeps whatever was written
            // before.
            if (checkCode == null || checkCode.Trim() == String.Empty)
                return;
            // Width grows with the code length: 4 digits times 12.5 gives 50 pixels; the height is
            // fixed at 22.
            Bitmap image = new Bitmap(Convert.ToInt32(Math.Ceiling((double)(checkCode.Length * 12.5))), 22);
            Graphics g = Graphics.FromImage(image);
            try
            {
                // This Random only places the noise lines; the digits themselves come from
                // GenerateCheckCode.
                Random random = new Random();
                //清空图片背景色
                g.Clear(Color.White);
                //画图片的干扰线
                for (int i = 0; i < 25; i++)
                {
                    int x1 = random.Next(image.Width);
                    int x2 = random.Next(image.Width);
                    int y1 = random.Next(image.Height);
                    int y2 = random.Next(image.Height);
                    using (Pen pen = new Pen(Color.Silver)) g.DrawLine(pen, x1, y1, x2, y2);
                }
                Font font = new System.Drawing.Font("Arial", 13, (System.Drawing.FontStyle.Bold));
                System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, image.Width, image.Height), Color.Blue, Color.DarkRed, 1.2f, true);//设置图片验证码中的数字颜色渐变
                // The gradient brush spans the whole image, so the digit colour shifts from blue
                // to dark red across the code.
                g.DrawString(checkCode, font, brush, 6, 2);
                font.Dispose();
                brush.Dispose();
                //画图片的边框线
                using (Pen pen = new Pen(Color.Silver)) g.DrawRectangle(pen, 0, 0, image.Width - 1, image.Height - 1);
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                image.Save(ms, System.Drawing.Imaging.ImageFormat.Gif);
                // ClearContent drops anything already buffered, such as the numbers written during
                // GenerateCheckCode, so the body holds only the GIF bytes.
                Response.ClearContent();
                Response.ContentType = "image/Gif";
                //指定图片文件格式
                Response.BinaryWrite(ms.ToArray());
            }
            finally
            {
                // The Graphics and the bitmap are released even when drawing or saving throws.
                g.Dispose();
                image.Dispose();
            }
        }

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }
    }
}
