using System.Text;
using Xunit;

using static Valmebex.Tests.Check;

namespace Valmebex.Tests;

[Collection("site")]
public class InstallTests(SiteFixture site)
{

    [Fact]
    public void Install_creates_schema_administrator_settings_and_connection()
    {
        Assert.Contains("安装完成", site.Installed!.Html);
        Assert.Equal(44L, Convert.ToInt64(Db.Scalar("select count(*) from information_schema.routines where routine_schema=database() and routine_type='PROCEDURE'")));
        var admin = Db.Rows("select u_id, u_pass, u_nc from Fm_user where u_name=@n", ("@n", site.AdminName)).Single();
        Assert.Equal(Md5(site.AdminPass), (string)admin["u_pass"]!, ignoreCase: true);
        Assert.Equal(1L, Convert.ToInt64(Db.Scalar("select count(*) from Fm_urcenter where u_id=@u and r_id=1", ("@u", admin["u_id"]!))));
        Assert.Equal("测试网站", Db.Scalar("select webname from Fm_webset where sid=1"));
        Assert.Contains("database=" + SiteFixture.DbName, File.ReadAllText(Path.Combine(SiteFixture.Root, "web.config")));
    }

    [Fact]
    public async Task Connection_check_answers_1_for_good_credentials_and_fails_to_the_error_page_otherwise()
    {
        var b = site.NewBrowser();
        var good = await b.PostRaw("/install/stall_1.aspx", ("server", "127.0.0.1"), ("uid", "vtest"), ("pwd", "vtest"), ("database", SiteFixture.DbName));
        Assert.Equal("1", good.Html.Trim());
        b.ExpectError = true;
        var bad = await b.PostRaw("/install/stall_1.aspx", ("server", "127.0.0.1"), ("uid", "vtest"), ("pwd", "wrong"), ("database", SiteFixture.DbName));
        Assert.NotEqual("1", bad.Html.Trim());
        // every error ends on the error page, which shows the address and the message
        Assert.EndsWith("/ApplicationError.aspx", bad.Url);
        Assert.Contains("/install/stall_1.aspx", bad.Text);
        Assert.NotEmpty(bad.Document.GetElementById("Lab_intro")!.TextContent);
    }

    [Fact]
    public async Task Captcha_is_a_50x22_gif_whose_code_a_wrong_entry_does_not_match()
    {
        var b = site.NewBrowser();
        var gif = await b.Get("/SCard/CheckCode.aspx");
        Assert.Equal("GIF8", Encoding.ASCII.GetString(gif.Body, 0, 4));
        Assert.Equal(50, BitConverter.ToUInt16(gif.Body, 6));
        Assert.Equal(22, BitConverter.ToUInt16(gif.Body, 8));
        var login = await b.Get("/admin/login.aspx");
        var refused = await b.Post(login, "Login.x", ("u_name", site.AdminName), ("u_pass", site.AdminPass), ("UserCode", "abcd"));
        Assert.Contains("请输入正确的验证码!", refused.Alerts);
    }

    [Fact]
    public async Task Admin_login_refuses_wrong_password_and_roleless_user_and_records_good_login()
    {
        var before = Convert.ToInt64(Db.Scalar("select count(*) from Fm_login where lo_user=@u", ("@u", site.AdminName)));
        var wrong = await site.NewBrowser().SignIn(site.AdminName, "nope");
        Assert.Contains("请输入正确的用户名和密码!", wrong.Alerts);
        Db.Exec("insert into Fm_user(u_name,u_pass,u_nc,u_mail) values('norole',@p,'x','x@x')", ("@p", Md5("pw")));
        var roleless = await site.NewBrowser().SignIn("norole", "pw");
        Assert.Contains("您无权登陆后台!", roleless.Alerts);
        await site.Admin();
        Assert.Equal(before + 1, Convert.ToInt64(Db.Scalar("select count(*) from Fm_login where lo_user=@u", ("@u", site.AdminName))));
    }

    [Fact]
    public async Task Admin_page_without_sign_in_goes_to_login()
    {
        var page = await site.NewBrowser().Get("/admin/main.aspx");
        Assert.Equal("/admin/login.aspx", page.Redirect);
    }

    [Fact]
    public async Task Frames_show_name_menu_and_counts()
    {
        var b = await site.Admin();
        Assert.Contains(site.AdminName, (await b.Get("/admin/top.aspx")).Text);
        var left = await b.Get("/admin/left.aspx");
        var menu = Db.Rows("select m_name, m_parent from Fm_menu m join Fm_power p on p.m_id=m.m_id where p.r_id=1");
        Assert.Equal(6, menu.Count(r => Convert.ToInt32(r["m_parent"]) == 0));
        Assert.All(menu, r => Assert.Contains((string)r["m_name"]!, left.Text));
        var main = (await b.Get("/admin/main.aspx")).Text;
        Assert.Contains("创始人", main);
        Assert.Contains((string)Db.Scalar("select r_name from Fm_role where r_id=1")!, main);
        Assert.Contains("用户数: " + Db.Scalar("select count(*) from Fm_user"), main);
        Assert.Contains("评论数: " + Db.Scalar("select count(*) from Fm_comment"), main);
    }
}
