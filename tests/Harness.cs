// Drives the running site over HTTP as a browser does: cookies, WebForms postbacks, redirects.
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using AngleSharp.Dom;
using AngleSharp.Html.Dom;
using AngleSharp.Html.Parser;
using Jint;
using MySqlConnector;
using Xunit;

namespace Valmebex.Tests;

/// <summary>
/// Gives the site collection its name and ties it to SiteFixture, so every class marked
/// [Collection("site")] shares one fixture instance and, under xUnit's rules, their tests do not
/// run in parallel.
/// </summary>
[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<SiteFixture> { }

/// <summary>
/// Installs the site once, before any test in the collection runs; each test then opens its own
/// Browser, so cookies and sessions are not shared between tests.
/// </summary>
public class SiteFixture : IAsyncLifetime
{
    /// <summary>
    /// Each of these three settings comes from an environment variable and falls back to a local
    /// default. Root is the site folder on disk, which tests read directly to inspect written
    /// files; DbName is the database handed to the installer and used by Db.
    /// </summary>
    public static readonly string Url = Environment.GetEnvironmentVariable("VALMEBEX_URL") ?? "http://127.0.0.1:8180";
    public static readonly string Root = Environment.GetEnvironmentVariable("VALMEBEX_ROOT") ?? "/tmp/valmebex-ci/site";
    public static readonly string DbName = Environment.GetEnvironmentVariable("VALMEBEX_DB_NAME") ?? "vtest_ci";
    /// <summary>
    /// These are the credentials the installer receives in InitializeAsync, so Admin and the login
    /// tests sign in with exactly what was installed.
    /// </summary>
    public string AdminName => "admin";
    public string AdminPass => "admin888";
    /// <summary>The installer's answer page, kept for the install test.</summary>
    public WebPage? Installed { get; private set; }

    public Browser NewBrowser() => new();

    /// <summary>
    /// Returns a Browser whose cookie jar holds a signed-in admin session; the assertion fails the
    /// calling test at once if sign-in did not end on the admin main page.
    /// </summary>
    public async Task<Browser> Admin()
    {
        var b = new Browser();
        var page = await b.SignIn(AdminName, AdminPass);
        Assert.EndsWith("/admin/Main.htm", page.Url);
        return b;
    }

    /// <summary>
    /// Loads the installer page first, so the postback carries its view state and other hidden
    /// fields, then fires LinkButton1 with the database, admin and site fields. The answer is kept
    /// rather than asserted, so the install test can check it; if this throws, xUnit fails every
    /// test in the collection.
    /// </summary>
    public async Task InitializeAsync()
    {
        var b = new Browser();
        var page = await b.Get("/install/stall_1.aspx");
        Installed = await b.PostBackEvent(page, "LinkButton1", "",
            ("TextBox1", "127.0.0.1"), ("TextBox2", "vtest"), ("TextBox3", "vtest"), ("TextBox4", DbName),
            ("TextBox5", AdminName), ("TextBox6", AdminPass), ("TextBox7", "admin@example.com"),
            ("TextBox8", "测试网站"), ("TextBox9", Url + "/"), ("TextBox10", "测试标题"), ("TextBox11", "备案123"));
    }

    /// <summary>
    /// Nothing is torn down, so the installed database and files stay after the run.
    /// </summary>
    public Task DisposeAsync() => Task.CompletedTask;
}

/// <summary>
/// Each Browser owns one HttpClient with its own cookie container, so separate instances act as
/// separate visitors; Send follows redirects itself so that the final address is known and error
/// pages can be detected.
/// </summary>
public class Browser
{
    readonly HttpClient http;
    /// <summary>Set by a test that expects the error page; otherwise ending there fails the test.</summary>
    public bool ExpectError;

    public Browser()
    {
        // Automatic redirects are off because Send follows them and needs the final request
        // address for WebPage.Url; header values are decoded as UTF-8 so non-ASCII Location
        // targets survive.
        var handler = new SocketsHttpHandler
        {
            CookieContainer = new CookieContainer(),
            AllowAutoRedirect = false,
            ResponseHeaderEncodingSelector = (_, _) => Encoding.UTF8,
        };
        // Relative paths given to Get and Post resolve against the site URL; the five-minute
        // timeout leaves room for slow install and page-generation requests.
        http = new HttpClient(handler) { BaseAddress = new Uri(SiteFixture.Url), Timeout = TimeSpan.FromMinutes(5) };
    }

    public Task<WebPage> Get(string path) => Send(new HttpRequestMessage(HttpMethod.Get, path));

    /// <summary>
    /// Posts only the given fields, with nothing taken from a page, and Merge drops any null value.
    /// Used for endpoints that take a bare form, such as the connection check and the requests
    /// PageScript relays.
    /// </summary>
    public Task<WebPage> PostRaw(string path, params (string name, string? value)[] form) =>
        Send(new HttpRequestMessage(HttpMethod.Post, path) { Content = Encode(Merge(new(), form)) });

    /// <summary>
    /// The test page fixes this session's captcha to a known code. It must run on the same Browser,
    /// before the login form is posted, because the code lives in that session.
    /// </summary>
    public Task SetCaptcha(string code) => Get("/testkit/code.aspx?code=" + code);

    public async Task<WebPage> SignIn(string name, string pass, string code = "1234")
    {
        // The captcha is set before the login page is loaded; Login.x then makes Post send the
        // image-button pair Login.x and Login.y.
        await SetCaptcha(code);
        var page = await Get("/admin/login.aspx");
        return await Post(page, "Login.x", ("u_name", name), ("u_pass", pass), ("UserCode", "1234"));
    }

    /// <summary>Posts the page's form back with the clicked button; a null value removes a field.</summary>
    public Task<WebPage> Post(WebPage page, string? button, params (string name, string? value)[] fields)
    {
        // Starts from what a browser would submit for the page, then applies the caller's fields
        // through Merge.
        var form = Merge(page.FormFields(), fields);
        // An image button posts its click as name.x and name.y instead of a name=value pair; for
        // Login.x this adds Login.x=1 and Login.y=1, the second name built by cutting the last two
        // characters.
        if (button != null && button.EndsWith(".x"))
        {
            form.Add(new(button, "1"));
            form.Add(new(button[..^2] + ".y", "1"));
        }
        else if (button != null)
        {
            // FormFields leaves all buttons out, so only the clicked one is added here, with the
            // page's own value or 1 when the page has no such field; WebForms uses the posted name
            // to find the clicked control.
            form.Add(new(button, page.Field(button) ?? "1"));
        }
        return Send(new HttpRequestMessage(HttpMethod.Post, page.Action) { Content = Encode(form) });
    }

    public Task<WebPage> PostBackEvent(WebPage page, string eventTarget, string eventArgument = "", params (string name, string? value)[] fields)
    {
        // Does what the page's __doPostBack script does: it fills the two hidden event fields and
        // submits with no button, so WebForms raises the event of the control named eventTarget.
        // Merge replaces the page's empty hidden fields of the same names.
        var all = fields.Concat(new (string, string?)[] { ("__EVENTTARGET", eventTarget), ("__EVENTARGUMENT", eventArgument) }).ToArray();
        return Post(page, null, all);
    }

    public Task<WebPage> PostFile(WebPage page, string button, string fileField, string fileName, byte[] content, params (string name, string? value)[] fields)
    {
        // Builds multipart form data from the page's fields with the overrides applied, the
        // clicked button with value 1 and one file part; unlike Post, an image-button name is not
        // expanded into .x and .y.
        var multipart = new MultipartFormDataContent();
        foreach (var pair in Merge(page.FormFields(), fields))
            multipart.Add(new StringContent(pair.Value, Encoding.UTF8), pair.Key);
        multipart.Add(new StringContent("1"), button);
        multipart.Add(new ByteArrayContent(content), fileField, fileName);
        return Send(new HttpRequestMessage(HttpMethod.Post, page.Action) { Content = multipart });
    }

    /// <summary>
    /// First removes every pair whose name appears among the overrides, then appends the overrides
    /// whose value is not null. So a null override deletes a field, and a name listed twice yields
    /// two pairs. The list passed in is changed in place and returned.
    /// </summary>
    static List<KeyValuePair<string, string>> Merge(List<KeyValuePair<string, string>> form, (string name, string? value)[] fields)
    {
        foreach (var (name, _) in fields) form.RemoveAll(p => p.Key == name);
        foreach (var (name, value) in fields)
            if (value != null) form.Add(new(name, value));
        return form;
    }

    static FormUrlEncodedContent Encode(List<KeyValuePair<string, string>> form) => new(form);

    async Task<WebPage> Send(HttpRequestMessage request)
    {
        // Follows up to ten redirects, each sent as a GET to the Location resolved against the
        // previous address, so a POST answered with 302 ends as a GET of the target, as in a
        // browser. An eleventh 3xx, or a 3xx without Location, becomes the page itself.
        for (int hops = 0; ; hops++)
        {
            // The response is disposed at the end of each pass, including on continue, which frees
            // the connection before the next hop.
            using var response = await http.SendAsync(request);
            var location = response.Headers.Location;
            if ((int)response.StatusCode is >= 300 and < 400 && location != null && hops < 10)
            {
                request = new HttpRequestMessage(HttpMethod.Get, new Uri(request.RequestUri!, location));
                continue;
            }
            var body = await response.Content.ReadAsByteArrayAsync();
            // request is the last one sent, so after redirects Url shows where the browser ended
            // up.
            var page = new WebPage(request.RequestUri!, (int)response.StatusCode, body);
            // Unless the test opted in, ending on the application error page or getting a 5xx
            // status fails the test, with the page text in the message.
            if (ExpectError) return page;
            Assert.False(page.Url.Contains("/ApplicationError.aspx"), "the site failed: " + page.Text);
            Assert.True(page.Status < 500, $"{page.Url} answered {page.Status}: {page.Text}");
            return page;
        }
    }
}

/// <summary>Runs a page's inline scripts in Jint with a stand-in document; their XMLHttpRequest posts go to the site.</summary>
public class PageScript
{
    /// <summary>
    /// One Jint engine per PageScript keeps the page's globals, the document object and the queue
    /// of sent requests alive between calls to Set, Run and Text.
    /// </summary>
    readonly Engine js = new();
    readonly Browser browser;
    readonly Uri page;

    public PageScript(Browser browser, WebPage page)
    {
        this.browser = browser;
        // WebPage keeps only the path and query, so the site URL goes back in front to give Run a
        // base for relative request URLs.
        this.page = new Uri(new Uri(SiteFixture.Url), page.Url);
        // Defines the few browser objects the inline scripts need. alert collects messages, and
        // getElementById creates and caches a blank element on first use, so any id can be read or
        // written. XMLHttpRequest only records the URL and body and queues itself in sent instead
        // of sending.
        js.Execute("""
            var alerts = [], sent = [], request, location = {}, elements = {};
            function alert(m) { alerts.push(String(m)); }
            var document = { forms: {}, getElementById: function (id) { return elements[id] || (elements[id] = { value: '', innerHTML: '' }); } };
            function XMLHttpRequest() {}
            XMLHttpRequest.prototype.open = function (method, url) { this.url = url; };
            XMLHttpRequest.prototype.setRequestHeader = function () {};
            XMLHttpRequest.prototype.send = function (body) { this.body = body; sent.push(this); };
            """);
        // Only inline scripts run, in document order and in the same engine, so later scripts see
        // globals set by earlier ones.
        foreach (var script in page.Document.QuerySelectorAll("script:not([src])")) js.Execute(script.TextContent);
    }

    public PageScript Set(string id, string value)
    {
        // The value goes in as a script variable rather than being pasted into the code text, so
        // quotes in it need no escaping.
        js.SetValue("value", value).Execute($"document.getElementById('{id}').value = value");
        return this;
    }

    /// <summary>
    /// Reads what page callbacks wrote into an element, for example after Run has delivered a
    /// reply.
    /// </summary>
    public string Text(string id) => js.Evaluate($"document.getElementById('{id}').innerHTML").ToString();
    public List<string> Alerts => js.Evaluate("alerts").AsArray().Select(a => a.ToString()).ToList();

    /// <summary>Runs the code, then answers each request that it sends, in order, until none is left.</summary>
    public async Task<object?> Run(string code)
    {
        // The code's result is converted first. The loop then answers queued requests in sending
        // order, and since it checks the queue again after each reply, requests sent from a
        // callback are answered too.
        var result = js.Evaluate(code).ToObject();
        while (!js.Evaluate("request = sent.shift()").IsUndefined())
        {
            // The body is parsed as URL-encoded form data and reposted through the Browser, so it
            // carries the same cookies. Only the path of the request URL is kept, and a key given
            // twice is posted once with its values joined by commas.
            var form = System.Web.HttpUtility.ParseQueryString(js.Evaluate("request.body").ToString());
            var reply = await browser.PostRaw(new Uri(page, js.Evaluate("request.url").ToString()).AbsolutePath, form.AllKeys.Select(k => (k!, form[k])).ToArray());
            // Marks the request as finished with status 200 and the reply page's HTML as its text,
            // then calls onload and onreadystatechange if the script set them.
            js.SetValue("reply", reply.Html).Execute("""
                request.readyState = 4; request.status = 200; request.responseText = reply;
                if (request.onload) request.onload();
                if (request.onreadystatechange) request.onreadystatechange();
                """);
        }
        return result;
    }
}

/// <summary>
/// Holds one response: its final address, status, raw bytes and UTF-8 text. The HTML is parsed only
/// when Document is first read, and that tree is cached for Field, Action, FormFields and the rest.
/// </summary>
public class WebPage
{
    static readonly HtmlParser Parser = new();
    readonly Uri uri;
    IHtmlDocument? document;

    public WebPage(Uri uri, int status, byte[] body)
    {
        this.uri = uri;
        Status = status;
        Body = body;
        // The text is always decoded as UTF-8, whatever charset the response declares; Body keeps
        // the raw bytes for binary answers such as the captcha image.
        Html = Encoding.UTF8.GetString(body);
    }

    /// <summary>Path and query of the final address, unescaped.</summary>
    public string Url => Uri.UnescapeDataString(uri.PathAndQuery);
    public int Status { get; }
    public byte[] Body { get; }
    public string Html { get; }
    public IHtmlDocument Document => document ??= Parser.ParseDocument(Html);
    /// <summary>The visible text of the page.</summary>
    public string Text => Document.Body?.TextContent ?? Html;

    /// <summary>
    /// Finds alert calls in the raw HTML with a single- or double-quoted argument; the
    /// backreference makes the closing quote match the opening one. Messages are unescaped with
    /// .NET rules, and since . does not match a line break, a message spanning lines is not found.
    /// </summary>
    public IReadOnlyList<string> Alerts =>
        Regex.Matches(Html, @"alert\(\s*(['""])(.*?)\1\s*\)").Select(m => Regex.Unescape(m.Groups[2].Value)).ToList();

    /// <summary>Target of a script redirect (location.href='...'), if any.</summary>
    public string? Redirect => Regex.Match(Html, @"location\.href\s*=\s*['""]([^'""]*)['""]") is { Success: true } m ? m.Groups[1].Value : null;

    /// <summary>
    /// Uses the first form's action attribute, HTML-decoded because WebForms writes &amp;amp; in
    /// it, resolved against the page's address; a missing or empty action, or no form at all, posts
    /// back to the page itself.
    /// </summary>
    public Uri Action
    {
        get
        {
            var action = Document.QuerySelector("form")?.GetAttribute("action");
            return string.IsNullOrEmpty(action) ? uri : new Uri(uri, WebUtility.HtmlDecode(action));
        }
    }

    public string? Field(string name)
    {
        // Uses the first element with exactly this name. A select gives its selected option or
        // else its first one, as a browser would submit; an element of another kind, or no match,
        // gives null.
        var element = Document.QuerySelectorAll("[name]").FirstOrDefault(e => e.GetAttribute("name") == name);
        return element switch
        {
            IHtmlSelectElement select => select.SelectedOptions.FirstOrDefault()?.Value ?? select.Options.FirstOrDefault()?.Value,
            IHtmlTextAreaElement area => area.Value,
            IHtmlInputElement input => input.Value,
            _ => null,
        };
    }

    /// <summary>
    /// Distinct names starting with prefix, in document order; Check.Items passes a repeater name
    /// plus $ to reach the inputs of its rows.
    /// </summary>
    public IReadOnlyList<string> Names(string prefix) =>
        Document.QuerySelectorAll("[name]").Select(e => e.GetAttribute("name")!).Where(n => n.StartsWith(prefix)).Distinct().ToList();

    /// <summary>What a browser posts for the first form: fields with their current values, checked boxes only, no buttons.</summary>
    public List<KeyValuePair<string, string>> FormFields()
    {
        var form = new List<KeyValuePair<string, string>>();
        // Walks the first form, or the whole document when there is none, in document order.
        var root = (IParentNode?)Document.QuerySelector("form") ?? Document;
        foreach (var e in root.QuerySelectorAll("input[name], select[name], textarea[name]"))
        {
            var name = e.GetAttribute("name")!;
            if (e is IHtmlInputElement input)
            {
                var type = input.Type.ToLowerInvariant();
                // Buttons and file inputs are left out here; Post and PostFile add only the one
                // being clicked or uploaded.
                if (type is "submit" or "image" or "button" or "reset" or "file") continue;
                if (type is "checkbox" or "radio" && !input.IsChecked) continue;
                if (type is "radio") form.RemoveAll(p => p.Key == name); // a browser keeps the last checked radio
                // A checked box or radio without a value attribute posts "on", as browsers do.
                form.Add(new(name, type is "checkbox" or "radio" && !input.HasAttribute("value") ? "on" : input.Value));
            }
            else if (e is IHtmlSelectElement select)
            {
                var chosen = select.SelectedOptions.Select(o => o.Value).ToList();
                // A single select with nothing marked selected posts its first option; a multiple
                // select posts one pair for each selected option, or none at all.
                if (chosen.Count == 0 && !select.IsMultiple && select.Options.Length > 0) chosen.Add(select.Options[0]!.Value);
                foreach (var v in chosen) form.Add(new(name, v));
            }
            else if (e is IHtmlTextAreaElement area) form.Add(new(name, area.Value));
        }
        return form;
    }
}

/// <summary>Checks and look-ups that several test classes use.</summary>
public static class Check
{
    /// <summary>
    /// Uppercase hex of the MD5 of the UTF-8 bytes; tests compare it with the stored password hash
    /// and ignore case.
    /// </summary>
    public static string Md5(string s) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(s)));

    /// <summary>The admin message page (Erro.aspx) showing this message.</summary>
    public static void Done(WebPage p, string message)
    {
        Assert.Contains("/admin/Erro.aspx", p.Url);
        Assert.Contains(message, p.Text);
    }

    /// <summary>Names of the inputs with this id in the rows of a repeater or grid.</summary>
    public static List<string> Items(WebPage p, string rep, string id) => p.Names(rep + "$").Where(n => n.EndsWith("$" + id)).ToList();

    /// <summary>The postback target of the LinkButton with this id (and tooltip) in a repeater or grid.</summary>
    public static string Target(WebPage p, string id, string? title = null) => p.Document.QuerySelectorAll("a[href*=__doPostBack]")
        .Where(a => title == null || a.GetAttribute("title") == title)
        .Select(a => Regex.Match(a.GetAttribute("href")!, @"__doPostBack\('([^']+)'").Groups[1].Value).Single(t => t.EndsWith("$" + id));
}

/// <summary>The test database, to check what the pages stored.</summary>
public static class Db
{
    /// <summary>
    /// Uses the same database user the installer was given and the fixture's database name;
    /// AllowUserVariables lets SQL use @-variables that are not command parameters.
    /// </summary>
    static string Conn => $"server=127.0.0.1;uid=vtest;pwd=vtest;database={SiteFixture.DbName};AllowUserVariables=true";

    static MySqlCommand Command(MySqlConnection c, string sql, (string, object)[] p)
    {
        var cmd = new MySqlCommand(sql, c);
        // Parameters are matched by name, so each tuple's name must be written exactly as in the
        // SQL, with its @.
        foreach (var (name, value) in p) cmd.Parameters.AddWithValue(name, value);
        return cmd;
    }

    /// <summary>
    /// Each helper opens its own connection and closes it on return, so nothing such as a
    /// transaction carries over between calls. DBNull comes back as null, and so does a query that
    /// returns no rows.
    /// </summary>
    public static object? Scalar(string sql, params (string, object)[] p)
    {
        using var c = new MySqlConnection(Conn);
        c.Open();
        var v = Command(c, sql, p).ExecuteScalar();
        return v is DBNull ? null : v;
    }

    public static int Exec(string sql, params (string, object)[] p)
    {
        using var c = new MySqlConnection(Conn);
        c.Open();
        // Returns the number of rows the statement affected.
        return Command(c, sql, p).ExecuteNonQuery();
    }

    public static List<Dictionary<string, object?>> Rows(string sql, params (string, object)[] p)
    {
        using var c = new MySqlConnection(Conn);
        c.Open();
        using var r = Command(c, sql, p).ExecuteReader();
        var rows = new List<Dictionary<string, object?>>();
        while (r.Read())
            rows.Add(Enumerable.Range(0, r.FieldCount).ToDictionary(r.GetName, i => r.IsDBNull(i) ? null : r.GetValue(i)));
        return rows;
    }
}
