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
}
