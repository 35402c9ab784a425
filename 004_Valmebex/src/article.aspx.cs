/*
 * Lets a member submit an article. The first load fills the column list. The save click checks the
 * captcha, asks the business layer whether the chosen column accepts submissions, then writes a
 * main record and an article-body record. The body insert needs the id returned by the main
 * insert, so the two steps must run in that order. Each outcome either redirects to a message page
 * or writes an alert script.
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

public partial class member_article : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {           

            ///绑定栏目
            Valmebex.Bussiness.public_select ts = new public_select();
            Valmebex.Bussiness.Column c = new Valmebex.Bussiness.Column();
            c.GetColumns(Drop_column);  //得到栏目
            ListItem li = new ListItem();//这三句创建请选择  与 值为0
            li.Text = "请选择投稿栏目";
            li.Value = "0";
            // The placeholder is inserted at index 0 after binding so it shows first; its value
            // "0" is what the save handler parses as the column id when nothing is chosen.
            Drop_column.Items.Insert(0, li);
        }
    }

    /// <summary>
    /// The captcha must match the session value first; the null test is checked before ToString, so
    /// a missing session code falls through to the error alert instead of throwing.
    /// </summary>
    protected void bt_save_Click(object sender, ImageClickEventArgs e)
    {
        //验证码
        if (Session["CheckCode"] != null && Check_code.Text == Session["CheckCode"].ToString())
        {
            Valmebex.Bussiness.Column c = new Valmebex.Bussiness.Column();
            // Doc decides whether the selected column accepts member submissions; when it does
            // not, nothing is written.
            if (c.Doc(int.Parse(Drop_column.SelectedValue)))
            {
                //执行三表添加操作
                Valmebex.EntityClass.model_main m = new Valmebex.EntityClass.model_main();
                m.title = this.doctitle.Text;
                m.head = false; //向model_main表添加并取得新id值
                m.map = false;
                m.flash = false;
                m.commend = false;
                m.bold = false;
                m.colid = int.Parse(Drop_column.SelectedValue);
                m.thumbnail = thumbnail.Value;
                m.writertime = DateTime.Now;
                if (Session["membername"] != null)
                {
                    m.username = Session["membername"].ToString();
                }
                else
                {
                    m.username = "";
                }
                m.click = 1;
                // New submissions start unaudited, which memberselect counts under audit=0.
                m.audit = false;
                m.comment = true;
                m.color = "";
                m.keyword = "";
                m.intro = this.intro.Text;
                m.html = false;
                m.topclick = 0;
                m.tread = 0;
                Valmebex.Bussiness.model_main mm = new Valmebex.Bussiness.model_main();
                // model_main_add returns the id of the new main row, which then becomes the
                // article body's docid.
                int docid = mm.model_main_add(m); //执行mode_main表的新增
                //把值赋给正文
                model_article ce = new model_article();
                ce.docid = docid;
                ce.content = FCKeditor1.Value;
                ce.author = this.author.Text;
                ce.source = this.source.Text;
                if (mm.model_article_add(ce))//3.实际执行model_article表的新增
                {
                    // Passing true ends the response, so nothing after the redirect runs.
                    Response.Redirect("Erro.aspx?eid=新文章发布成功!&url=article.aspx", true);
                }
                else
                {
                    Response.Write("<script>alert('文档发布出错 !');</script>");
                }
            }
            else
            {
                Response.Write("<script>alert('你所选择的栏目不允许投稿 !');</script>");
            }
        }
        else
        {
            Response.Write("<script>alert('请输入正确的验证码!');</script>");
        }

    }
}
