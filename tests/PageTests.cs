using System.Net;
using System.Text.RegularExpressions;

namespace DataGridVB.Tests;

[Collection("site")]
public class PageTests
{
    readonly Browser browser = new();

    [Theory]
    [InlineData("WebForm1.aspx")]
    [InlineData("WebForm2.aspx")]
    public async Task EmptyPagesOpenWithTheirForm(string page)
    {
        await browser.Open(page);
        Assert.Contains("<form method=\"post\"", browser.Html);
    }

    [Fact]
    public async Task CustomerListLinksEachRowToItsDetailPage()
    {
        await browser.Open("DataGridDemo4.aspx");
        var links = Regex.Matches(browser.Html, @"<a href=""(DataGridDemo4_Detail.aspx\?CustomerID=(\w+))"">\2</a>");
        Assert.Equal(12, links.Count);
        Assert.Contains("Ember & Ash Grocers", browser.Row("EMBER"));

        await browser.Open(links[1].Groups[1].Value);
        Assert.Equal("Customer ID Value Passed in is: BRICK", browser.Text("Label1"));
    }

    [Fact]
    public async Task DetailPageEncodesTheIdAndShowsNothingWithoutOne()
    {
        await browser.Open("DataGridDemo4_Detail.aspx?CustomerID=A%22%26B");
        Assert.Contains("is: A&quot;&amp;B</span>", browser.Html);

        await browser.Open("DataGridDemo4_Detail.aspx");
        Assert.Equal("Customer ID Value Passed in is: ", browser.Text("Label1"));
    }

    [Fact]
    public async Task ButtonReadsTheXmlFileIntoTheBoxesAndTheGrid()
    {
        await browser.Open("ADONETDemo2.aspx");
        await browser.Post(new() { ["Button1"] = "Read the file" });

        Assert.Equal(["Alpha Office Supply", "Mira Holt", "555-0101"], [browser.Text("txtCompany"), browser.Text("txtContact"), browser.Text("txtPhone")]);
        Assert.Contains("<td>Ember & Ash Grocers</td>", browser.Row("EMBER"));
        Assert.Contains("555-0190", browser.Row("IVORY"));
    }

    [Fact]
    public async Task ListCountsRowsMarksSalesRepresentativesAndShowsTheTotal()
    {
        await browser.Open("DataGridDemo1.aspx");

        Assert.Equal("12 Rows Returned", browser.Text("lblResults"));
        var rows = Regex.Matches(browser.Html, @">([A-Z]{5})</td>").Select(id => browser.Row(id.Value)).ToList();
        Assert.Equal(12, rows.Count);
        Assert.All(rows, row => Assert.Equal(row.Contains(">Sales Representative<"), row.Contains("<td style=\"background-color:Yellow;\">Sales Representative</td>")));
        Assert.Contains(rows, row => row.Contains("Yellow"));
        Assert.Contains("<td align=\"right\">Total Amount of Rows in this Query: 12</td>", browser.Html);
    }

    [Fact]
    public async Task HeaderClicksSortAndPagingKeepsTheOrder()
    {
        await browser.Open("DataGridDemo5.aspx");
        await browser.Click("ContactName", browser.Html);
        Assert.EndsWith("ORDER BY [ContactName] ASC", browser.Text("txtSQLStatement"));
        AssertSorted(2);

        await browser.Click("ContactName", browser.Html);
        Assert.EndsWith("ORDER BY [ContactName] DESC", browser.Text("txtSQLStatement"));
        AssertSorted(2, descending: true);

        await browser.Click("Address", browser.Html);
        Assert.EndsWith("ORDER BY [Address] ASC", browser.Text("txtSQLStatement"));
        AssertSorted(4);
        var lastOnFirstPage = browser.Rows()[^1][4];

        await browser.Click("2", browser.Html);
        Assert.EndsWith("ORDER BY [Address] ASC", browser.Text("txtSQLStatement"));
        Assert.Equal(5, browser.Rows().Count);
        Assert.True(string.CompareOrdinal(lastOnFirstPage, browser.Rows()[0][4]) < 0);
        AssertSorted(4);
    }

    [Fact]
    public async Task EditUpdatesEncodedValuesAndCancelSavesNothing()
    {
        await browser.Open("DataGridDemo6.aspx");
        await browser.Click("Edit", browser.Row("HAVEN"));
        Assert.Equal(["Tom Price", "Owner", "16 Market Square"], Boxes().Values);

        await browser.Click("Update", browser.Row("HAVEN"), Boxes().Keys.Zip(["Tom & Tim", "Owner < Manager", "16 Market Square"]).ToDictionary());
        Assert.StartsWith("Record Updated:", browser.Text("lblMessage"));
        Assert.Empty(Boxes());
        Assert.Contains("<td>Tom &amp; Tim</td><td>Owner &lt; Manager</td>", browser.Row("HAVEN"));

        await browser.Click("Edit", browser.Row("HAVEN"));
        Assert.Equal(["Tom & Tim", "Owner < Manager", "16 Market Square"], Boxes().Values);

        await browser.Click("Cancel", browser.Row("HAVEN"), Boxes().Keys.ToDictionary(name => name, name => "changed"));
        Assert.Empty(Boxes());
        Assert.Contains("<td>Tom &amp; Tim</td><td>Owner &lt; Manager</td><td>16 Market Square</td>", browser.Row("HAVEN"));
    }

    Dictionary<string, string> Boxes() => Regex.Matches(browser.Row("HAVEN"), @"<input type=""text"" value=""([^""]*)"" name=""([^""]+)""")
        .ToDictionary(box => box.Groups[2].Value, box => WebUtility.HtmlDecode(box.Groups[1].Value));

    void AssertSorted(int column, bool descending = false)
    {
        var values = browser.Rows().Select(row => row[column]).ToList();
        var sorted = values.Order(StringComparer.Ordinal).ToList();
        if (descending)
            sorted.Reverse();
        Assert.Equal(sorted, values);
    }
}
