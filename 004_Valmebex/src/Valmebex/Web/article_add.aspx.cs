/*
 * Adds a new article. On first load, Page_Load fills the column, author and source lists and
 * preselects the column named by the cl_id query value. bt_save_Click copies the form into a main
 * record and inserts it to get a new document id. It then inserts the body, author and source as
 * an article row keyed by that id. After that it can write a static HTML page and redirects to
 * Erro.aspx with a success message. The main record is stored before the body, so if the body
 * insert returns false, no redirect happens and the page simply re-renders.
 */
namespace Valmebex.Web
{
    using Valmebex.Bussiness;
    using Valmebex.EntityClass;
    using FredCK.FCKeditorV2;
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class model_article_add : BasePage
    {
        protected HtmlHead Head1;
        protected ImageButton bt_save;
        protected CheckBox comment;
        protected TextBox doctitle;
        protected DropDownList Drop_author;
        protected DropDownList Drop_column;
        protected DropDownList Drop_source;
        protected CheckBox flash;
        protected FCKeditor FCKeditor1;
        protected HtmlForm form1;
        protected TextBox getcolor;
        protected CheckBox map;
        protected TextBox source;
        protected HtmlInputText thumbnail;

        /// <summary>
        /// GetColumns fills the list first; the placeholder with value "0" is then inserted at
        /// index 0 so it shows as the first choice.
        /// </summary>
        private void ColumnBind()
        {
            new Valmebex.Bussiness.Column().GetColumns(this.Drop_column);
            ListItem item = new ListItem();
            item.Text = "请选择栏目";
            item.Value = "0";
            this.Drop_column.Items.Insert(0, item);
        }

        /// <summary>
        /// colid takes the selected value as it is, so the placeholder "0" is saved if no column is
        /// chosen.
        /// </summary>
        protected void bt_save_Click(object sender, ImageClickEventArgs e)
        {
            Valmebex.Bussiness.model_main main = new Valmebex.Bussiness.model_main();
            Valmebex.EntityClass.model_main model = new Valmebex.EntityClass.model_main {
                title = this.doctitle.Text
            };      
            if (this.head.Checked)
            {
                model.head = true;
            }
            else
            {
                model.head = false;
            }
            if (this.map.Checked)
            {
                model.map = true;
            }
            else
            {
                model.map = false;
            }
            if (this.flash.Checked)
            {
                model.flash = true;
            }
            else
            {
                model.flash = false;
            }
            if (this.commend.Checked)
            {
                model.commend = true;
            }
            else
            {
                model.commend = false;
            }
            // New articles are never bold. click comes from int.Parse on a text box, which throws
            // on empty or non-numeric text.
            model.bold = false;
            model.colid = int.Parse(this.Drop_column.SelectedValue);
            model.thumbnail = this.thumbnail.Value;
            model.writertime = DateTime.Now;
            // Without a uname in the session, username is left unassigned.
            if (base.Session["uname"] != null)
            {
                model.username = base.Session["uname"].ToString();
            }
            model.click = int.Parse(this.click.Text);
            // New articles are saved as audited, and topclick and tread start at zero.
            model.audit = true;
            if (this.comment.Checked)
            {
                model.comment = true;
            }
            else
            {
                model.comment = false;
            }
            model.color = this.getcolor.Text;
            model.keyword = this.keywords.Text;
            model.intro = this.intro.Text;
            // html is set only by whichever radio button is checked; if neither is, this code does
            // not assign it.
            if (this.html_true.Checked)
            {
                model.html = true;
            }
            if (this.html_false.Checked)
            {
                model.html = false;
            }
            model.topclick = 0;
            model.tread = 0;
            // model_main_add returns the id of the new main record, which becomes docid so the
            // body row refers to it.
            int id = main.model_main_add(model);
            Valmebex.EntityClass.model_article article = new Valmebex.EntityClass.model_article {
                docid = id,
                content = this.FCKeditor1.Value,
                author = this.author.Text,
                source = this.source.Text
            };
            if (main.model_article_add(article))
            {
                // The static page is written only after both inserts succeed, and only in HTML
                // mode.
                if (this.html_true.Checked)
                {
                    new Valmebex.Tags.HtmlWrite().WriteContent(id);
                }
                // Passing true ends the response at the redirect.
                base.Response.Redirect("Erro.aspx?eid=新文章发布成功!&url=model_article_add.aspx", true);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                public_select _select = new public_select();
                this.ColumnBind();
                // Author and source use the name as both text and value.
                this.Drop_author.DataSource = _select.Getps("Fm_author", "*", "");
                this.Drop_author.DataTextField = "au_name";
                this.Drop_author.DataValueField = "au_name";
                this.Drop_author.DataBind();
                this.Drop_source.DataSource = _select.Getps("Fm_source", "*", "");
                this.Drop_source.DataTextField = "so_name";
                this.Drop_source.DataValueField = "so_name";
                this.Drop_source.DataBind();
                // Runs after ColumnBind so the items exist; every item whose value equals cl_id is
                // selected.
                if (base.Request.QueryString["cl_id"] != null)
                {
                    foreach (ListItem item in this.Drop_column.Items)
                    {
                        if (item.Value == base.Request.QueryString["cl_id"].ToString())
                        {
                            item.Selected = true;
                        }
                    }
                }
            }
        }

        protected CheckBox commend;

        protected RegularExpressionValidator RegularExpressionValidator1;

        protected TextBox author;

        protected TextBox click;

        protected HtmlInputRadioButton html_false;

        protected HtmlInputRadioButton html_true;

        protected TextBox intro;

        protected TextBox keywords;

        protected CheckBox head;
    }
}
