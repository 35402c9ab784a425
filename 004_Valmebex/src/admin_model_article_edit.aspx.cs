/*
 * Edits an existing article identified by the docid query value. First load fills the column,
 * author and source lists, then copies the Fm_model_main row and the Fm_model_article row into the
 * form. Saving rebuilds both records from the form and passes them to model_main_update and
 * model_article_update. ViewState carries topclick and tread from load to save because the form
 * has no inputs for them, so their stored values are written back unchanged. When the html option
 * is chosen and the article update succeeds, HtmlWrite.WriteContent regenerates the static page
 * before the redirect.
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
using Valmebex.Tags;

public partial class admin_model_article_edit :BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            public_select ps = new public_select();
            // Columns must be bound before Bind runs, so the stored colid can be marked selected
            // among existing items.
            ColumnBind();
            Drop_author.DataSource = ps.Getps("Fm_author", "*", "");
            Drop_author.DataTextField = "au_name";
            Drop_author.DataValueField = "au_name";
            Drop_author.DataBind();

            Drop_source.DataSource = ps.Getps("Fm_source", "*", "");
            Drop_source.DataTextField = "so_name";
            Drop_source.DataValueField = "so_name";
            Drop_source.DataBind();

            Bind(ps);
        }
    }
    private void ColumnBind()
    {
        Valmebex.Bussiness.Column c = new Valmebex.Bussiness.Column();
        c.GetColumns(this.Drop_column);
        // Inserted at index 0 after GetColumns so it stays first; its value 0 is what bt_save
        // parses into colid when no real column is chosen.
        ListItem item = new ListItem();
        item.Text = "请选择栏目";
        item.Value = "0";
        this.Drop_column.Items.Insert(0, item);
    }
    protected void bt_save_Click(object sender, ImageClickEventArgs e)
    {
        Valmebex.EntityClass.model_main m = new Valmebex.EntityClass.model_main();
        // Same query value Bind used; a missing docid throws here.
        m.docid = int.Parse(Request.QueryString["docid"].ToString());
        m.title = doctitle.Text;
        if (head.Checked == true)
        {
            m.head = true;
        }
        else
        {
            m.head = false;
        }
        if (map.Checked  == true)
        {
            m.map = true;
        }
        else
        {
            m.map = false;
        }
        if (flash.Checked == true)
        {
            m.flash = true;
        }
        else
        {
            m.flash = false;
        }
        if (commend.Checked == true)
        {
            m.commend = true;
        }
        else
        {
            m.commend = false;
        }
        // bold is written as false on every save, whatever was stored.
        m.bold = false;
        m.colid = int.Parse(Drop_column.SelectedValue);
        m.thumbnail = thumbnail.Value;
        // The write time is reset to the moment of the edit.
        m.writertime = DateTime.Now;
        m.username = username.Value;
        // A non-numeric click value makes int.Parse throw.
        m.click = int.Parse(click.Text);
        // Every save marks the document as audited.
        m.audit = true;
        if (comment.Checked == true)
        {
            m.comment = true;
        }
        else
        {
            m.comment = false;
        }
        m.color = getcolor.Text;
        m.keyword = keywords.Text;
        m.intro = intro.Text;
        // The two radios form a pair; Bind always checks one of them, so one branch normally sets
        // html.
        if (html_true.Checked == true)
        {
            m.html = true;
        }
        if (html_false.Checked == true)
        {
            m.html = false;
        }

        // Reads the strings Bind stored on first load; the save fails if ViewState lost them.
        m.topclick = int.Parse(ViewState["topclick"].ToString());
        m.tread = int.Parse(ViewState["tread"].ToString());

        Valmebex.Bussiness.model_main mm = new Valmebex.Bussiness.model_main();
        // This update's result is ignored; only the article update decides whether static output
        // and the redirect happen.
        mm.model_main_update(m);
        model_article art = new model_article();
        art.docid = m.docid;
        art.content = FCKeditor1.Value;
        art.author = author.Text;
        art.source = source.Text;
        // On failure nothing is generated and the page re-renders with the posted values.
        if (mm.model_article_update(art))
        {
            //生成静态化
            if (html_true.Checked == true)
            {
                HtmlWrite hw = new HtmlWrite();
                hw.WriteContent(m.docid);
            }

            Response.Redirect("Erro.aspx?eid=文章信息修改成功!!&url=model_document.aspx");
           
        }
    }
    private void Bind(public_select ps)
    {
        int docid = int.Parse(Request.QueryString["docid"].ToString());
        // docid is already an int, so the condition is purely numeric, e.g. "docid=42".
        DataView main_dv = ps.Getps("Fm_model_main","*", "docid=" + docid + "");
        // If several rows match, the last one wins; if none match, the form stays blank.
        foreach (DataRow dr in main_dv.Table.Rows)
        {
            this.username.Value = dr["username"].ToString();
            this.doctitle.Text = dr["title"].ToString();
            // bool.ToString gives "True", so the lowercase comparison is needed.
            if (dr["head"].ToString().ToLower() == "true")
            {
                this.head.Checked = true;
            }
            if (dr["map"].ToString().ToLower() == "true")
            {
                this.map.Checked  = true;
            }
            if (dr["commend"].ToString().ToLower() == "true")
            {
                this.commend.Checked = true;
            }
            if (dr["flash"].ToString().ToLower() == "true")
            {
                this.flash.Checked = true;
            }
            // Exactly one of the two radios is checked, keeping the pair consistent for bt_save.
            if (dr["html"].ToString().ToLower() == "true")
            {
                this.html_true.Checked = true;
            }
            else 
            {
                this.html_false.Checked = true;
            }
            foreach (ListItem a in Drop_column.Items)
            {
                if (dr["colid"].ToString() == a.Value)
                {
                    a.Selected = true;
                }
            }
            this.thumbnail.Value = dr["thumbnail"].ToString();
            // The explicit else clears the box rather than relying on its default.
            if (dr["comment"].ToString().ToLower() == "true")
            {
                this.comment.Checked = true;
            }
            else
            {
                this.comment.Checked = false;
            }
            this.click.Text = dr["click"].ToString();
            this.keywords.Text = dr["keyword"].ToString();
            this.intro.Text = dr["intro"].ToString();
            this.getcolor.Text = dr["color"].ToString();
            // Stored as strings; bt_save parses them back to int.
            ViewState["topclick"] = dr["topclick"].ToString();
            ViewState["tread"] = dr["tread"].ToString();

        }
        // Content, author and source live in a separate table keyed by the same docid.
        DataView art_dv = ps.Getps("Fm_model_article", "*", "docid=" + docid + "");
        foreach (DataRow dr in art_dv.Table.Rows)
        {
            this.author.Text = dr["author"].ToString();
            this.source.Text = dr["source"].ToString();
            this.FCKeditor1.Value = dr["content"].ToString();
        }
    }
}
