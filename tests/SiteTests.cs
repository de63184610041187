using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace SamplePanelbar.Tests;

public class SiteTests
{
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
}
