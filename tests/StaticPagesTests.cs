/*
 * Checks page generation and the template tools of the admin area. Each test seeds sections and
 * documents straight into the database and writes small template files into the site's templates
 * folder. It then drives the generation page with an admin Browser and reads the written HTML
 * files back from disk. Section takes the next id as max(cl_id)+1, and Doc reads its new id back
 * as max(docid), so both rely on no other writer inserting in between. Each test uses its own
 * section codes and template names so that files from different tests do not collide.
 */
using Xunit;

namespace Valmebex.Tests;

/// <summary>Issue 7: static pages, templates, search and the article view.</summary>
[Collection("site")]
public class StaticPagesTests(SiteFixture site)
{
    /// <summary>
    /// Templates points at the templates folder under the site root, and Template overwrites any
    /// file of that name, so tests can rewrite a template freely.
    /// </summary>
    static readonly string Templates = Path.Combine(SiteFixture.Root, "templates");
    static string Read(string path) => File.ReadAllText(Path.Combine(SiteFixture.Root, path));
    static void Template(string name, string text) => File.WriteAllText(Path.Combine(Templates, name), text);

    /// <summary>A section coded <paramref name="code"/> in html/<paramref name="code"/>/; attribute 0 list, 1 cover.</summary>
    static int Section(string code, int attribute = 0, string list = "list.html")
    {
        // coalesce turns the null max of an empty table into 0, so the first section gets id 1;
        // the insert gives it the path html/code/, the {cid}/{page} list name and the {docid}
        // content name, with index.html as its default file.
        var id = Convert.ToInt32(Db.Scalar("select coalesce(max(cl_id),0)+1 from Fm_column"));
        Db.Exec("insert into Fm_column(cl_id,cl_name,cl_path,cl_attribute,cl_options,cl_temp_index,cl_temp_list,cl_temp_cont,cl_default,cl_list,cl_content,cl_keyword,cl_intro,cl_parent)"
            + " values(@i,@n,@p,@a,0,'default.html',@l,'article.html','index.html','list_{cid}_{page}.html','{docid}.html','',@n,@c)",
            ("@i", id), ("@n", "栏目" + code), ("@p", "html/" + code + "/"), ("@a", attribute), ("@l", list), ("@c", code));
        return id;
    }

    static int Doc(int colid, string title, bool audit = true, bool html = false)
    {
        // audit and html default to audited and dynamic; a matching article row is added whose
        // content wraps the title in a paragraph, which the content tests look for.
        Db.Exec("insert into Fm_model_main(colid,title,audit,html,intro,keyword) values(@c,@t,@a,@h,'简介','关键')",
            ("@c", colid), ("@t", title), ("@a", audit), ("@h", html));
        var id = Convert.ToInt32(Db.Scalar("select max(docid) from Fm_model_main"));
        Db.Exec("insert into Fm_model_article(docid,content,author,source) values(@d,@x,'作者甲','来源乙')", ("@d", id), ("@x", "<p>正文" + title + "</p>"));
        return id;
    }

    /// <summary>
    /// Titles run title1 to titleN in creation order, so later titles get larger ids; for example
    /// Docs(s, "x", 3) gives x1, x2, x3.
    /// </summary>
    static List<int> Docs(int colid, string title, int n) => Enumerable.Range(1, n).Select(i => Doc(colid, title + i)).ToList();

    [Fact]
    public async Task Home_page_is_written_from_the_named_template_and_the_name_is_stored()
    {
        var s = Section("ha");
        var d = Docs(s, "首页文", 3);
        // The template prints the site name, the title and the two newest documents of the section
        // as <title=url>; with titles 1 to 3 the expected text lists 3 then 2, linked to the
        // dynamic article page because the documents are not html.
        Template("i7_home.html", "{fm:webname}|{fm:title}|{fm:list colid=\"" + s + "\" count=\"2\"}<[title]=[url]>{/fm:list}");
        var b = await site.Admin();
        var p = await b.Get("/admin/htm_index.aspx");
        // The page starts with the stock template name in temp_index.
        Assert.Equal("index.html", p.Field("temp_index"));

        // Generating with a new name writes index.html from that template and also stores the name
        // in config/templates.xml.
        Assert.Contains("首页生成成功", (await b.Post(p, "Button1", ("temp_index", "i7_home.html"))).Text);
        Assert.Equal($"测试网站|测试标题|<首页文3=/article.aspx?docid={d[2]}><首页文2=/article.aspx?docid={d[1]}>", Read("index.html"));
        Assert.Contains("value=\"i7_home.html\"", Read("config/templates.xml"));

        // Generates again from the stock template so index.html is back to normal for other tests.
        await b.Post(await b.Get("/admin/htm_index.aspx"), "Button1", ("temp_index", "index.html"));
        Assert.Contains("<title>测试标题 - 测试网站</title>", Read("index.html"));
    }

    [Fact]
    public async Task List_section_writes_its_default_and_pages_up_to_the_cap_each_with_its_documents_and_links()
    {
        // Two titles a page, then the pager links.
        Template("i7_list.html", "{fm:title}|{fm:page count=\"2\"}<[title]>{/fm:page}|{fm:pagelist}");
        var s = Section("la", list: "i7_list.html");
        Docs(s, "列表文", 5);
        Doc(s, "未审核", audit: false);
        var b = await site.Admin();
        var p = await b.Get("/admin/htm_list.aspx");
        // Five audited documents at two a page would need three pages, but txtcount caps the run
        // at two. So list_1 and list_2 are written newest first, the pager links only those two,
        // and the unaudited document never shows.
        Assert.Contains("列表页生成成功", (await b.Post(p, "Button1", ("Column_List", s.ToString()), ("txtcount", "2"))).Text);

        var links = $"<a href=\"/html/la/list_{s}_1.html\">1</a> <a href=\"/html/la/list_{s}_2.html\">2</a> ";
        Assert.Equal("栏目la|<列表文5><列表文4>|" + links, Read($"html/la/list_{s}_1.html"));
        Assert.Equal("栏目la|<列表文3><列表文2>|" + links, Read($"html/la/list_{s}_2.html"));
        // The section's default file is written with the same text as page 1.
        Assert.Equal(Read($"html/la/list_{s}_1.html"), Read("html/la/index.html"));
        Assert.False(File.Exists(Path.Combine(SiteFixture.Root, $"html/la/list_{s}_3.html")));

        // a list template without a page tag takes 20 a page
        Template("i7_nopage.html", "{fm:title}");
        // Without a page tag the section still gets its default file, with the template's text.
        var plain = Section("lb", list: "i7_nopage.html");
        Assert.Contains("列表页生成成功", (await b.Post(await b.Get("/admin/htm_list.aspx"), "Button1", ("Column_List", plain.ToString()))).Text);
        Assert.Equal("栏目lb", Read("html/lb/index.html"));
    }

    [Fact]
    public async Task Sections_are_written_one_with_subsections_or_all_and_a_cover_gets_one_page()
    {
        var parent = Section("pa");
        // attribute 1 makes pacv a cover section; oa is a section the parent-and-subsections run
        // must leave alone.
        var cover = Section("pacv", attribute: 1);
        Section("oa");
        Doc(cover, "封面文");
        bool Written(string code) => File.Exists(Path.Combine(SiteFixture.Root, "html", code, "index.html"));
        var b = await site.Admin();

        // Without Radio_Parent only the chosen section is written, so pacv and oa get nothing.
        await b.Post(await b.Get("/admin/htm_list.aspx"), "Button1", ("Column_List", parent.ToString()));
        Assert.Equal((true, false, false), (Written("pa"), Written("pacv"), Written("oa")));

        // With Radio_Parent the test expects pacv, but not oa, to be written as a subsection of
        // pa; the cover gets one default page holding its document and no list pages.
        await b.Post(await b.Get("/admin/htm_list.aspx"), "Button1", ("Column_List", parent.ToString()), ("Radio_Parent", "1"));
        Assert.Contains("<h1>栏目pacv</h1>", Read("html/pacv/index.html"));
        Assert.Contains("封面文", Read("html/pacv/index.html"));
        Assert.False(File.Exists(Path.Combine(SiteFixture.Root, $"html/pacv/list_{cover}_1.html")));
        Assert.False(Written("oa"));

        // Section value 0 writes every section, so oa appears only now.
        await b.Post(await b.Get("/admin/htm_list.aspx"), "Button1", ("Column_List", "0"));
        Assert.True(Written("oa"));
    }

    [Fact]
    public async Task Content_files_of_html_documents_are_written_capped_or_all_and_recorded()
    {
        var s = Section("ca");
        var d = new[] { Doc(s, "内容一", html: true), Doc(s, "内容二", html: true), Doc(s, "动态文") };
        string File_(int id) => Path.Combine(SiteFixture.Root, $"html/ca/{id}.html");
        long Recorded() => Convert.ToInt64(Db.Scalar("select count(*) from Fm_model_htm where docid in (@a,@b,@c)", ("@a", d[0]), ("@b", d[1]), ("@c", d[2])));
        var b = await site.Admin();

        // Radio_All with txtcount 1 writes just one file, d[0], and records one row in
        // Fm_model_htm.
        var p = await b.Post(await b.Get("/admin/htm_article.aspx"), "Button1", ("Column_List", s.ToString()), ("Radio_All", "1"), ("txtcount", "1"));
        Assert.Contains("内容页生成成功", p.Text);
        Assert.Equal((true, false, 1L), (File.Exists(File_(d[0])), File.Exists(File_(d[1])), Recorded()));

        // Without Radio_All the run adds d[1], the html document not yet recorded; the dynamic
        // d[2] is never written, so two rows end up recorded.
        await b.Post(await b.Get("/admin/htm_article.aspx"), "Button1", ("Column_List", s.ToString()));
        Assert.Equal((true, false, 2L), (File.Exists(File_(d[1])), File.Exists(File_(d[2])), Recorded()));
        // The recorded path is the file name from the section's {docid}.html pattern, without the
        // folder.
        Assert.Equal($"{d[1]}.html", Db.Scalar("select path from Fm_model_htm where docid=@d", ("@d", d[1])));
        var html = File.ReadAllText(File_(d[1]));
        foreach (var part in new[] { "<h1>内容二</h1>", "<p>正文内容二</p>", "栏目ca", "作者: 作者甲", "来源: 来源乙", $"/comment.aspx?docid={d[1]}", "测试网站" })
            Assert.Contains(part, html);
    }

    [Fact]
    public async Task Article_view_renders_a_document_by_its_section_content_template()
    {
        var s = Section("va");
        var d = Doc(s, "动态文章");
        // An anonymous browser is enough, since the article view needs no sign-in.
        var p = await site.NewBrowser().Get("/article.aspx?docid=" + d);
        Assert.Contains("<title>动态文章 - 测试网站</title>", p.Html);
        Assert.Contains("<div><p>正文动态文章</p></div>", p.Html);
        Assert.Contains("栏目va", p.Html);
    }

    [Fact]
    public async Task Search_lists_audited_titles_20_a_page_with_pager_total_and_static_links()
    {
        var s = Section("sa");
        // first is static and older than the twenty others, giving 21 audited matches; the
        // unaudited title must not be counted or shown.
        var first = Doc(s, "搜寻甲0", html: true);
        Docs(s, "搜寻甲", 20);
        Doc(s, "搜寻甲未审", audit: false);
        var b = site.NewBrowser();

        // The keyword is non-ASCII, so it is escaped for the query string.
        var p = await b.Get("/search/search.aspx?kw=" + Uri.EscapeDataString("寻甲") + "&page=1");
        Assert.Equal("21", p.Document.GetElementById("searchtotal")!.TextContent);
        Assert.Equal(20, p.Document.QuerySelectorAll("li").Length);
        Assert.Contains("搜寻甲20", p.Text);
        // Page 1 shows twenty items, including the newest, and a pager link to page 2.
        Assert.Contains("page=2", p.Document.GetElementById("FormPage")!.InnerHtml);
        Assert.DoesNotContain("未审", p.Text);

        p = await b.Get("/search/search.aspx?kw=" + Uri.EscapeDataString("寻甲") + "&page=2");
        // Page 2 holds only the oldest match, linked to its static file because it was made with
        // html set.
        Assert.Equal($"/html/sa/{first}.html", p.Document.QuerySelector("li a")!.GetAttribute("href"));
        Assert.Single(p.Document.QuerySelectorAll("li"));
        // Leaving out the page parameter gives the same total and count as page 1.
        p = await b.Get("/search/search.aspx?kw=" + Uri.EscapeDataString("寻甲"));
        Assert.Equal(("21", 20), (p.Document.GetElementById("searchtotal")!.TextContent, p.Document.QuerySelectorAll("li").Length));

        // An empty keyword ends, after redirects, on the search default page, whose form posts to
        // search.aspx.
        p = await b.Get("/search/search.aspx?kw=&page=1");
        Assert.Equal("/search/Default.aspx", p.Url);
        Assert.Equal("search.aspx", p.Document.QuerySelector("form")!.GetAttribute("action"));
    }

    [Fact]
    public async Task Default_template_names_are_loaded_and_saved()
    {
        var b = await site.Admin();
        var p = await b.Get("/admin/htm_temp_default.aspx");
        // The form opens with the stock names of the four templates.
        Assert.Equal(("default.html", "list.html", "article.html", "search.html"),
            (p.Field("txtdefault"), p.Field("txtlist"), p.Field("txtarticle"), p.Field("txtsearch")));
        // Saving changes only the search name; the list entry must keep its old value in
        // templates.xml.
        Assert.Contains("默认模板设置成功", (await b.Post(p, "ImageButton1.x", ("txtsearch", "i7_search.html"))).Text);
        Assert.Contains("<add name=\"search\" value=\"i7_search.html\" />", Read("config/templates.xml"));
        Assert.Contains("<add name=\"list\" value=\"list.html\" />", Read("config/templates.xml"));
    }

    [Fact]
    public async Task Template_folders_are_browsed_inside_the_site_only_and_the_picker_hands_back_the_file()
    {
        // A nested folder and file make the browser show a folder link, with the path URL-encoded,
        // and an ok() call that hands the file path back to the picker.
        Directory.CreateDirectory(Path.Combine(Templates, "i7dir"));
        Template("i7dir/i7.html", "x");
        var b = await site.Admin();
        var p = await b.Get("/admin/htm_temp_list.aspx");
        Assert.Contains("ok('templates/index.html')", p.Html);
        Assert.Contains("htm_temp_list.aspx?temp=templates%2fi7dir", p.Html);
        Assert.Contains("ok('templates/i7dir/i7.html')", (await b.Get("/admin/htm_temp_list.aspx?temp=templates/i7dir")).Html);
        p = await b.Get("/admin/temp_list.aspx?id=txtlist&temp=templates/i7dir");
        Assert.Contains("ok('templates/i7dir/i7.html','txtlist')", p.Html);

        b.ExpectError = true;   // MapPath refuses a folder above the site before the page's own check
        Assert.Contains("/ApplicationError.aspx", (await b.Get("/admin/htm_temp_list.aspx?temp=../..")).Url);
        Assert.Contains("/ApplicationError.aspx", (await b.Get("/admin/temp_list.aspx?id=txtlist&temp=../..")).Url);
    }

    [Fact]
    public async Task Template_is_shown_and_saved_but_a_path_outside_the_site_is_neither_read_nor_written()
    {
        Template("i7_edit.html", "旧模板");
        // A file just above the site root, with known text, to check that the editor neither shows
        // nor changes it.
        var outside = Path.Combine(SiteFixture.Root, "..", "i7_outside.txt");
        File.WriteAllText(outside, "secret");
        var b = await site.Admin();

        // A path inside the site is shown in the editor and saved back on ImageButton1.
        var p = await b.Get("/admin/htm_temp_edit.aspx?file=templates/i7_edit.html");
        Assert.Equal("旧模板", p.Field("tempcontent"));
        Assert.Contains("模版保存成功", (await b.Post(p, "ImageButton1.x", ("tempcontent", "<b>{fm:title}</b>"))).Text);
        Assert.Equal("<b>{fm:title}</b>", File.ReadAllText(Path.Combine(Templates, "i7_edit.html")));

        // The outside path shows an empty editor, and saving must leave the file's text unchanged.
        p = await b.Get("/admin/htm_temp_edit.aspx?file=../i7_outside.txt");
        Assert.Equal("", p.Field("tempcontent"));
        await b.Post(p, "ImageButton1.x", ("tempcontent", "changed"));
        Assert.Equal("secret", File.ReadAllText(outside));
    }

    [Fact]
    public async Task Tags_help_lists_the_tags()
    {
        var p = await (await site.Admin()).Get("/admin/htm_tags_intro.aspx");
        // Each tag must appear in the help page's visible text, as written here, including the
        // attribute forms with N and M.
        foreach (var tag in new[] { "{fm:webname}", "{fm:weburl}", "{fm:banquan}", "{fm:beian}", "{fm:title}", "{fm:keyword}", "{fm:intro}",
            "{fm:content}", "{fm:author}", "{fm:source}", "{fm:time}", "{fm:docid}", "{fm:colname}", "{fm:list colid=\"N\" count=\"M\"}",
            "{/fm:list}", "{fm:page count=\"N\"}", "{/fm:page}", "{fm:pagelist}", "[title]", "[url]", "[time]", "[intro]" })
            Assert.Contains(tag, p.Text);
    }
}
