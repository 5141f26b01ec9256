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
}
