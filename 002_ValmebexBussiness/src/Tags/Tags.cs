/*
 * Turns HTML templates into finished pages by replacing {fm:...} placeholders with site settings,
 * page metadata and lists of documents read through Tags_sql. Tag holds the shared steps: Common
 * fills the site and page tags and expands each {fm:list} block, and Items repeats a block of text
 * once per document. Temp_Index, Temp_List, HtmlWrite and SingleTags each load their rows, read a
 * template and call Common before filling their own tags; HtmlWrite and SingleTags then write the
 * result to disk. Search returns one page of matching documents and the links to every page.
 */
using System;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using ATL.IO;

namespace Valmebex.Tags
{
    /// <summary>
    /// 标签解析: 网站标签, 页面标签, {fm:list}
    /// </summary>
    internal static class Tag
    {
        /// <summary>
        /// The attributes run up to the first closing brace and the lazy body stops at the nearest
        /// {/fm:list}, so several list blocks in one template are each expanded separately.
        /// </summary>
        private static readonly Regex ListTag = new Regex(@"\{fm:list(?<attributes>[^}]*)\}(?<text>[\s\S]*?)\{/fm:list\}", RegexOptions.IgnoreCase);
        /// <summary>
        /// Only double-quoted key="value" pairs match; a value without quotes is not recognised.
        /// </summary>
        private static readonly Regex Attribute = new Regex(@"(?<key>\w+)\s*=\s*""(?<value>[^""]*)""");

        /// <summary>
        /// 网站根目录
        /// </summary>
        public static string Root
        {
            // This needs a live HttpContext, so Root and Templates can only be read while a
            // request is being handled.
            get { return HttpContext.Current.Server.MapPath("~/"); }
        }

        public static string Templates
        {
            get { return Root + "templates/"; }
        }

        /// <summary>
        /// 标签属性, 没有时为 null
        /// </summary>
        public static string Attr(string attributes, string name)
        {
            // Keys are lower-cased before the comparison but name is not, so callers pass the name
            // in lower case; when a key appears twice, the first one wins.
            foreach (Match m in Attribute.Matches(attributes))
            {
                if (m.Groups["key"].Value.ToLower() == name)
                {
                    return m.Groups["value"].Value;
                }
            }
            return null;
        }

        /// <summary>
        /// 文档地址: 已生成静态时为静态文件, 否则为 /article.aspx?docid=
        /// </summary>
        public static string Url(DataRow r)
        {
            // The row needs html, cl_path, cl_content and docid columns. Example: html true,
            // cl_path "news/", cl_content "{docid}.html" and docid 5 give "/news/5.html".
            if (Convert.ToBoolean(r["html"]))
            {
                return "/" + r["cl_path"] + r["cl_content"].ToString().Replace("{docid}", r["docid"].ToString());
            }
            return "/article.aspx?docid=" + r["docid"];
        }

        /// <summary>
        /// 每个文档一份 text, 替换 [title] [url] [time] [intro]
        /// </summary>
        public static string Items(DataView dv, string text)
        {
            StringBuilder sb = new StringBuilder();
            foreach (DataRowView r in dv)
            {
                // Each row gets a fresh copy of text with the four placeholders replaced; an empty
                // view yields an empty string.
                sb.Append(text.Replace("[title]", r["title"].ToString()).Replace("[url]", Url(r.Row))
                    .Replace("[time]", r["writertime"].ToString()).Replace("[intro]", r["intro"].ToString()));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 网站标签, 本页的标题/关键字/简介, {fm:list colid="N" count="M"}
        /// </summary>
        public static string Common(string html, DataRow web, object title, object keyword, object intro)
        {
            // The plain tags are replaced before the list blocks are expanded; title, keyword and
            // intro must not be null, and DBNull values print as empty strings.
            html = html.Replace("{fm:webname}", web["webname"].ToString()).Replace("{fm:weburl}", web["weburl"].ToString())
                .Replace("{fm:banquan}", web["banquan"].ToString()).Replace("{fm:beian}", web["beian"].ToString())
                .Replace("{fm:title}", title.ToString()).Replace("{fm:keyword}", keyword.ToString()).Replace("{fm:intro}", intro.ToString());
            return ListTag.Replace(html, delegate(Match m)
            {
                string colid = Attr(m.Groups["attributes"].Value, "colid");
                // Without a count attribute the list shows 10 documents; a value that is not a
                // number makes int.Parse throw.
                int count = int.Parse(Attr(m.Groups["attributes"].Value, "count") ?? "10");
                // Without colid the extra condition is empty and the 0 bound as @p0 is never used,
                // so the list takes the newest audited documents from all columns, starting at
                // offset 0.
                return Items(new Tags_sql().Documents(colid == null ? "" : " and m.colid=@p0", colid == null ? 0 : int.Parse(colid), 0, count), m.Groups["text"].Value);
            });
        }
    }

    /// <summary>
    /// 首页
    /// </summary>
    public class Temp_Index
    {
        public string Get_Index(string templatesPath, string file)
        {
            // The site settings row also supplies this page's title, keyword and intro.
            DataRow web = new Tags_sql().Webset();
            return Tag.Common(new IOStream().ReadFile(templatesPath + file), web, web["title"], web["keyword"], web["intro"]);
        }
    }

    /// <summary>
    /// 栏目页: 列表栏目用列表模板, 封面栏目(cl_attribute 1)用封面模板
    /// </summary>
    public class Temp_List
    {
        private static readonly Regex PageTag = new Regex(@"\{fm:page\s(?<attributes>[^}]*)\}(?<text>[\s\S]*?)\{/fm:page\}", RegexOptions.IgnoreCase);

        /// <summary>
        /// 第 page 页; {fm:pagelist} 链接到第 1 至 min(总页数, pageLimit) 页
        /// </summary>
        public string Get_List(string templatesPath, int cid, int page, int pageLimit)
        {
            Tags_sql sql = new Tags_sql();
            DataRow col = sql.Column(cid);
            // A cl_attribute of "1" picks the cover template, and any other value picks the list
            // template.
            string temp = col[col["cl_attribute"].ToString() == "1" ? "cl_temp_index" : "cl_temp_list"].ToString();
            string html = Tag.Common(new IOStream().ReadFile(templatesPath + temp), sql.Webset(), col["cl_name"], col["cl_keyword"], col["cl_intro"]);
            // 与 list.aspx.cs 的 GetPage 一样: 最后一个 count 为准, 缺省 20
            int size = 20;
            // Every {fm:page} tag is scanned before any is replaced, so all blocks on the page
            // share one size, taken from the last tag.
            foreach (Match m in PageTag.Matches(html))
            {
                size = int.Parse(Tag.Attr(m.Groups["attributes"].Value, "count") ?? "20");
            }
            html = PageTag.Replace(html, delegate(Match m)
            {
                // Each block runs its own query for the requested page: page 3 with size 20 starts
                // at offset 40.
                return Tag.Items(sql.Documents(" and m.colid=@p0", cid, (page - 1) * size, size), m.Groups["text"].Value);
            });
            // Ceiling division capped at pageLimit: 45 documents with size 20 give (45 + 19) / 20
            // = 3 pages, and with pageLimit 2 only 2 links are written.
            int pages = Math.Min((sql.Count(" and m.colid=@p0", cid) + size - 1) / size, pageLimit);
            StringBuilder links = new StringBuilder();
            for (int i = 1; i <= pages; i++)
            {
                // cl_list is a file-name pattern with {cid} and {page} placeholders, and the link
                // places it under cl_path.
                string file = col["cl_list"].ToString().Replace("{cid}", cid.ToString()).Replace("{page}", i.ToString());
                links.Append("<a href=\"/" + col["cl_path"] + file + "\">" + i + "</a> ");
            }
            return html.Replace("{fm:pagelist}", links.ToString());
        }
    }

    /// <summary>
    /// 内容页
    /// </summary>
    public class HtmlWrite
    {
        /// <summary>
        /// 用栏目的内容模板生成文档, 没有该文档时为 null
        /// </summary>
        public string Render(int docid)
        {
            DataRow doc = new Tags_sql().Document(docid);
            return doc == null ? null : Render(doc);
        }

        private string Render(DataRow doc)
        {
            // The template named by the document's column in cl_temp_cont is read from the site
            // templates folder.
            string html = Tag.Common(new IOStream().ReadFile(Tag.Templates + doc["cl_temp_cont"]), new Tags_sql().Webset(), doc["title"], doc["keyword"], doc["intro"]);
            // {fm:content} is filled last, after Common has expanded the list blocks, so any
            // {fm:...} text inside the content stays as written. The left join can leave author,
            // source and content as DBNull, which print as empty.
            return html.Replace("{fm:author}", doc["author"].ToString()).Replace("{fm:source}", doc["source"].ToString())
                .Replace("{fm:time}", doc["writertime"].ToString()).Replace("{fm:docid}", doc["docid"].ToString())
                .Replace("{fm:colname}", doc["cl_name"].ToString()).Replace("{fm:content}", doc["content"].ToString());
        }

        /// <summary>
        /// 写到 cl_path + cl_content({docid} 换成文档号), 文件名记入 Fm_model_htm
        /// </summary>
        public void WriteContent(int docid)
        {
            Tags_sql sql = new Tags_sql();
            DataRow doc = sql.Document(docid);
            if (doc == null)
            {
                return;
            }
            // This builds the same path that Tag.Url links to for documents whose html flag is
            // set.
            string file = doc["cl_content"].ToString().Replace("{docid}", docid.ToString());
            if (new IOStream().WriteFile(Tag.Root + doc["cl_path"] + file, Render(doc)))
            {
                // Runs only after a successful write; deleting before inserting leaves a single
                // row for this docid and path, even when the page is generated again.
                sql.Query("delete from Fm_model_htm where docid=@p0 and path=@p1;insert into Fm_model_htm(docid,path) values(@p0,@p1)", docid, file);
            }
        }
    }

    /// <summary>
    /// 单页
    /// </summary>
    public class SingleTags
    {
        /// <summary>
        /// 写到 spath (如删除时一样用 Server.MapPath 解析), 写成时为 true; 没有单页或模板时为 false
        /// </summary>
        public bool Analysis_Single(int sid)
        {
            Tags_sql sql = new Tags_sql();
            DataRow s = sql.First("select * from Fm_singlepage where sid=@p0", sid);
            // The template's existence is checked first, so a missing file returns false instead
            // of reaching ReadFile.
            if (s == null || !System.IO.File.Exists(Tag.Templates + s["stemplates"]))
            {
                return false;
            }
            string html = Tag.Common(new IOStream().ReadFile(Tag.Templates + s["stemplates"]), sql.Webset(), s["stitle"], s["skeywords"], s["sintro"]);
            // spath holds a virtual path, and the result is whatever WriteFile reports.
            return new IOStream().WriteFile(HttpContext.Current.Server.MapPath(s["spath"].ToString()), html.Replace("{fm:content}", s["scontent"].ToString()));
        }
    }

    /// <summary>
    /// 搜索: 标题含 Keywords 的已审核文档, 每页 20 条, 第 Pid 页
    /// </summary>
    public class Search
    {
        public string Keywords;
        public int Pid;
        private const int Size = 20;
        private const string Where = " and m.title like @p0";

        /// <summary>
        /// Wraps the keyword in % for a contains match; any % or _ inside Keywords also acts as a
        /// LIKE wildcard.
        /// </summary>
        private string Like
        {
            get { return "%" + Keywords + "%"; }
        }

        /// <summary>
        /// 本页文档, 带 url 列
        /// </summary>
        public DataView PageBind()
        {
            // A Pid below 1 is treated as page 1; page 2 starts at row 20.
            DataView dv = new Tags_sql().Documents(Where, Like, (Math.Max(Pid, 1) - 1) * Size, Size);
            // The url column is added to the result table so bound controls can read each link
            // like any other field; it is built from each row's html, cl_path, cl_content and
            // docid.
            dv.Table.Columns.Add("url");
            foreach (DataRow r in dv.Table.Rows)
            {
                r["url"] = Tag.Url(r);
            }
            return dv;
        }

        public int GetTotal()
        {
            return new Tags_sql().Count(Where, Like);
        }

        /// <summary>
        /// 各页链接
        /// </summary>
        public string Page()
        {
            StringBuilder links = new StringBuilder();
            // Ceiling division: 41 matches give 3 links, and no matches give none.
            for (int i = 1; i <= (GetTotal() + Size - 1) / Size; i++)
            {
                // Keywords is URL-encoded, and & is written as &amp; because the link is placed in
                // HTML.
                links.Append("<a href=\"search.aspx?kw=" + HttpUtility.UrlEncode(Keywords) + "&amp;page=" + i + "\">" + i + "</a> ");
            }
            return links.ToString();
        }
    }
}
