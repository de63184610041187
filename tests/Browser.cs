using System.Net;
using System.Text.RegularExpressions;

namespace SamplePanelbar.Tests;

/// <summary>
/// Drives the started site (SITE_URL) as a browser would: keeps cookies, follows redirects that
/// stay on the site, and posts forms back with the page's hidden fields.
/// </summary>
public class Browser
{
    public static readonly Uri Site = new Uri(Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080/");
    readonly HttpClient client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
    public Uri Url = Site;
    public string Page;

    public async Task<string> Open(string url, HttpContent form = null)
    {
        Url = new Uri(Url, url);
        var response = await client.SendAsync(new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, Url) { Content = form });
        while (response.Headers.Location != null)
        {
            Url = new Uri(Url, response.Headers.Location);
            if (Url.Authority != Site.Authority)
            {
                return Page = null;
            }
            response = await client.GetAsync(Url);
        }
        return Page = await response.Content.ReadAsStringAsync();
    }

    public Task<HttpResponseMessage> Fetch(string url) => client.GetAsync(new Uri(Url, url));

    /// <summary>Posts the current form; each key names a field by the end of its name.</summary>
    public Task<string> PostBack(Dictionary<string, string> fields)
    {
        var form = Regex.Matches(Page, @"<input type=""hidden"" name=""([^""]*)"" id=""[^""]*"" value=""([^""]*)""")
            .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
        foreach (var field in fields)
        {
            form[Regex.Match(Page, @"name=""((?:[^""]*\$)?" + Regex.Escape(field.Key) + @")""").Groups[1].Value] = field.Value;
        }
        var action = WebUtility.HtmlDecode(Regex.Match(Page, @"<form method=""post"" action=""([^""]*)""").Groups[1].Value);
        return Open(action, new FormUrlEncodedContent(form));
    }
}
