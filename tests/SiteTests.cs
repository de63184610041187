/*
 * End-to-end tests drive the running site through Browser instances, and each instance keeps its
 * own cookies, so a signed-in session belongs only to the Browser that registered or logged in.
 * The helpers register a fresh user or log in through the account forms. Each test then checks the
 * URL reached after redirects, together with the page text. Account tests cover registration,
 * login, password change and log out. Panel bar tests check the markup of KAccordion.aspx, that
 * its assets load, and that each of its buttons posts back.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace SamplePanelbar.Tests;

public class SiteTests
{
    /// <summary>
    /// Shared by registration and login; only the change-password test replaces it, and only for
    /// its own user.
    /// </summary>
    const string Password = "first#Pass1";

    /// <summary>
    /// Builds the name from "u" and the first 12 hex digits of a new Guid, so each call yields a
    /// name not yet registered and reruns against the same site don't clash.
    /// </summary>
    static string NewUser() => "u" + Guid.NewGuid().ToString("N").Substring(0, 12);

    /// <summary>Registers a new user through Account/Register.aspx; the browser is then signed in.</summary>
    static async Task<Browser> Register(string user, string returnUrl)
    {
        var browser = new Browser();
        await browser.Open("Account/Register.aspx?ReturnUrl=" + Uri.EscapeDataString(returnUrl));
        // Keys match controls by the end of their name, so "UserName" finds a field such as
        // "x$UserName". Posting the button's value tells the server which submit button was
        // pressed.
        await browser.PostBack(new() { ["UserName"] = user, ["Password"] = Password, ["ConfirmPassword"] = Password, ["Email"] = user + "@example.com", ["StepNextButtonButton"] = "Create User" });
        return browser;
    }

    static async Task<Browser> LogIn(string user, string password)
    {
        var browser = new Browser();
        // The ReturnUrl is fixed, so success shows as landing on /About.aspx and failure as
        // staying on /Account/Login.aspx.
        await browser.Open("Account/Login.aspx?ReturnUrl=%2fAbout.aspx");
        await browser.PostBack(new() { ["UserName"] = user, ["Password"] = password, ["LoginButton"] = "Log In" });
        return browser;
    }

    [Fact]
    public async Task Home_and_About_render_through_the_master_page()
    {
        var browser = new Browser();
        var home = await browser.Open("");
        Assert.Matches(@"id=""\w*HeadHomeLink"" href=""Default.aspx"">Home<", home);
        Assert.Matches(@"id=""\w*HeadAboutLink"" href=""About.aspx"">About<", home);
        Assert.Contains(@"<a href=""Account/Login.aspx"">Log In</a>", home);
        Assert.Contains(@"href=""KAccordion.aspx""", home);
        var about = await browser.Open("About.aspx");
        Assert.Contains("<h2>About</h2>", about);
        Assert.Contains(">Log In</a>", about);
    }

    [Fact]
    public async Task Register_signs_in_and_goes_on_to_a_local_ReturnUrl()
    {
        var user = NewUser();
        var browser = await Register(user, "/About.aspx");
        Assert.Equal("/About.aspx", browser.Url.AbsolutePath);
        Assert.Contains($"Welcome {user}!", browser.Page);
    }

    [Theory]
    [InlineData("")]
    [InlineData("//evil.example/x")]
    [InlineData("http://evil.example/x")]
    public async Task Register_goes_to_the_site_root_when_ReturnUrl_is_missing_or_not_local(string returnUrl)
    {
        var user = NewUser();
        var browser = await Register(user, returnUrl);
        // This compares the whole Uri with Site, so the redirects must end at the root. If a
        // redirect left the site's authority, Page would be null and the next check would fail.
        Assert.Equal(Browser.Site, browser.Url);
        Assert.Contains($"Welcome {user}!", browser.Page);
    }

    [Fact]
    public async Task Login_checks_the_password_and_goes_on_to_ReturnUrl()
    {
        var user = NewUser();
        await Register(user, "/");
        var wrong = await LogIn(user, "wrong#Pass1");
        // A wrong password gives no redirect, so the browser stays on the login page.
        Assert.Equal("/Account/Login.aspx", wrong.Url.AbsolutePath);
        Assert.Contains("Your login attempt was not successful", wrong.Page);
        var right = await LogIn(user, Password);
        Assert.Equal("/About.aspx", right.Url.AbsolutePath);
        Assert.Contains($"Welcome {user}!", right.Page);
    }

    [Fact]
    public async Task Login_Register_link_carries_the_encoded_ReturnUrl()
    {
        var page = await new Browser().Open("Account/Login.aspx?ReturnUrl=" + Uri.EscapeDataString("/About.aspx?a=1&b=2"));
        // Case is ignored because percent-escapes may be written with hex digits in either case.
        Assert.Contains(@"href=""Register.aspx?ReturnUrl=%2fAbout.aspx%3fa%3d1%26b%3d2""", page, StringComparison.OrdinalIgnoreCase);
    }

    [Fact]
    public async Task Change_password_replaces_the_old_one_and_log_out_ends_the_session()
    {
        var visitor = new Browser();
        // A visitor without a session is redirected to the login page.
        await visitor.Open("Account/ChangePassword.aspx");
        Assert.Equal("/Account/Login.aspx", visitor.Url.AbsolutePath);

        var user = NewUser();
        var browser = await Register(user, "/");
        await browser.Open("Account/ChangePassword.aspx");
        await browser.PostBack(new() { ["CurrentPassword"] = Password, ["NewPassword"] = "second#Pass2", ["ConfirmNewPassword"] = "second#Pass2", ["ChangePasswordPushButton"] = "Change Password" });
        // The success step needs its own Continue post before the browser reaches
        // ChangePasswordSuccess.aspx.
        await browser.PostBack(new() { ["ContinuePushButton"] = "Continue" });
        Assert.Equal("/Account/ChangePasswordSuccess.aspx", browser.Url.AbsolutePath);
        // The old password must now fail and the new one must succeed.
        Assert.Equal("/Account/Login.aspx", (await LogIn(user, Password)).Url.AbsolutePath);
        Assert.Equal("/About.aspx", (await LogIn(user, "second#Pass2")).Url.AbsolutePath);

        // Logs out the way the page's script would: it takes the first target passed to
        // __doPostBack in the decoded page and posts it as __EVENTTARGET.
        await browser.PostBack(new() { ["__EVENTTARGET"] = Regex.Match(WebUtility.HtmlDecode(browser.Page), @"__doPostBack\('([^']*)'").Groups[1].Value });
        Assert.Contains(">Log In</a>", browser.Page);
        Assert.DoesNotContain("Welcome", browser.Page);
    }

    [Fact]
    public async Task Panel_bar_page_renders_the_list_the_script_and_its_assets()
    {
        var browser = new Browser();
        var page = await browser.Open("KAccordion.aspx");
        Assert.Contains(@"<ul id=""panelKendo""", page);
        Assert.Contains(@"<li>mfItem1<ul class=""Item1""><li>subitem11</li><li>subitem12</li><li>subitem13</li></ul></li>", page);
        Assert.Contains(@"<li>mfItem2<ul class=""Item2""><li>subitem21</li>", page);
        Assert.Contains(@"<li id=""liAd"">Test img<img src=""../../WarrantyPencilForParams_ASIA1.gif""", page);
        // btnTest0 must sit in the li, followed by a nested ul with exactly three subitem1x
        // entries and then btnTest.
        Assert.Matches(@"<li id=""liBtn"">Test btn <input type=""submit"" name=""btnTest0"" value=""BTN LI""[^>]*><ul>(<li>subitem1\d</li>){3}<input type=""submit"" name=""btnTest"" value=""BTN UL""", page);
        Assert.Contains(@"$(""#panelKendo"").kendoPanelBar(", page);
        // Collects every src or href ending in .js, .css or .gif, and expects exactly five. Fetch
        // resolves each one against the current page URL.
        var assets = Regex.Matches(page, @"(?:src|href)=""([^""]+\.(?:js|css|gif))""").Select(m => m.Groups[1].Value).ToList();
        Assert.Equal(5, assets.Count);
        foreach (var asset in assets)
        {
            // The asset path is the failure message, so a broken asset is named.
            Assert.True((await browser.Fetch(asset)).StatusCode == HttpStatusCode.OK, asset);
        }
    }

    [Theory]
    [InlineData("btnTest0", "BTN LI", "Button pressed FROM LI")]
    [InlineData("btnTest", "BTN UL", "Button pressed FROM UL")]
    [InlineData("Button1", "Button1", "Button ASP presssed")]
    public async Task Panel_bar_buttons_post_back_and_set_Label1(string button, string text, string label)
    {
        var browser = new Browser();
        await browser.Open("KAccordion.aspx");
        // Posting only the button's name and value marks it as the clicked submit button. Each
        // button sets its own Label1 text.
        await browser.PostBack(new() { [button] = text });
        Assert.Contains($@"<span id=""Label1"">{label}</span>", browser.Page);
    }
}
