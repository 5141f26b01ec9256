using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;

namespace DataGridVB.Tests;

/// <summary>Runs ./start.sh once for all the tests and ends all that it started.</summary>
public sealed class Site : IDisposable
{
    readonly Process start;

    public Site()
    {
        var root = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(root.FullName, "start.sh")))
            root = root.Parent!;
        start = Process.Start(new ProcessStartInfo("bash", "start.sh") { WorkingDirectory = root.FullName })!;
        var deadline = DateTime.Now.AddMinutes(5);
        while (true)
        {
            try
            {
                using var probe = new TcpClient("127.0.0.1", 8080);
                return;
            }
            catch (SocketException) when (DateTime.Now < deadline && !start.HasExited)
            {
                Thread.Sleep(500);
            }
        }
    }

    public void Dispose()
    {
        start.Kill(entireProcessTree: true);
        start.WaitForExit();
    }
}

[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<Site>
{
}

/// <summary>Opens pages and posts their forms back with their own fields, as a browser does.</summary>
public sealed class Browser
{
    readonly HttpClient http = new() { BaseAddress = new Uri("http://127.0.0.1:8080/"), Timeout = TimeSpan.FromMinutes(3) };
    string url = "";

    public string Html { get; private set; } = "";

    public async Task Open(string page)
    {
        url = page;
        Html = await Read(await http.GetAsync(page));
    }

    /// <summary>What a link button or a grid header does: posts the form, with the fields given changed, and its control as __EVENTTARGET.</summary>
    public Task Click(string linkText, string within, Dictionary<string, string>? changes = null) =>
        Post(new(changes ?? []) { ["__EVENTTARGET"] = Regex.Match(WebUtility.HtmlDecode(within), $@"__doPostBack\('([^']+)',''\)"">{Regex.Escape(linkText)}<").Groups[1].Value });

    /// <summary>Posts the form with the fields given changed, and a submit button's name and value among them.</summary>
    public async Task Post(Dictionary<string, string> changes)
    {
        var fields = new Dictionary<string, string>();
        foreach (Match input in Regex.Matches(Html, @"<input ([^>]*)>"))
        {
            var attributes = Regex.Matches(input.Groups[1].Value, @"(\w+)=""([^""]*)""").ToDictionary(a => a.Groups[1].Value, a => WebUtility.HtmlDecode(a.Groups[2].Value));
            if (attributes.GetValueOrDefault("type") != "submit" && attributes.TryGetValue("name", out var name))
                fields[name] = attributes.GetValueOrDefault("value", "");
        }
        foreach (Match area in Regex.Matches(Html, @"<textarea name=""([^""]+)""[^>]*>([^<]*)</textarea>"))
            fields[area.Groups[1].Value] = WebUtility.HtmlDecode(area.Groups[2].Value).TrimStart('\r', '\n');
        foreach (var (name, value) in changes)
            fields[name] = value;
        Html = await Read(await http.PostAsync(url, new FormUrlEncodedContent(fields)));
    }

    /// <summary>The grid row, &lt;tr&gt; to &lt;/tr&gt;, that holds the text given.</summary>
    public string Row(string text) => Regex.Match(Html, $@"<tr>((?!</tr>).)*{Regex.Escape(text)}((?!</tr>).)*</tr>", RegexOptions.Singleline).Value;

    /// <summary>The cells of each grid row whose cells hold only text.</summary>
    public List<string[]> Rows() => Regex.Matches(Html, @"<tr>(.*?)</tr>", RegexOptions.Singleline)
        .Select(row => Regex.Matches(row.Value, @"<td>([^<]*)</td>").Select(cell => cell.Groups[1].Value).ToArray())
        .Where(cells => cells.Length > 0).ToList();

    /// <summary>The value of the text box, or the text of the label, whose id is given.</summary>
    public string Text(string id)
    {
        var element = Regex.Match(Html, $@"<\w+[^>]* id=""{id}""[^>]*>([^<]*)");
        var value = Regex.Match(element.Value, @"value=""([^""]*)""");
        return WebUtility.HtmlDecode(value.Success ? value.Groups[1].Value : element.Groups[1].Value);
    }

    static async Task<string> Read(HttpResponseMessage response)
    {
        var html = await response.Content.ReadAsStringAsync();
        Assert.True(response.IsSuccessStatusCode, html);
        return html;
    }
}
