/*
 * Drives the admin pages of the running site: for each product kind it adds, lists, edits and
 * deletes an item, checks that the uploaded image is served back, and checks that an upload which
 * is no image is refused.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

public class AdminTests
{
    readonly Site site = new Site();

    /// <summary>
    /// item is the name that the Update and Delete actions use for the kind; for Clothes it is
    /// Clothe, and for the other four it is the kind itself.
    /// </summary>
    [Theory]
    [InlineData("Clothes", "Clothe")]
    [InlineData("Desktop", "Desktop")]
    [InlineData("Footwear", "Footwear")]
    [InlineData("Laptop", "Laptop")]
    [InlineData("Mobile", "Mobile")]
    public async Task AdminAddsEditsAndDeletesEachKind(string kind, string item)
    {
        var desc = kind + Guid.NewGuid().ToString("N");
        Assert.Equal("/admin/add", (await site.PostProduct("/admin/add" + kind, desc, 120)).Path);
        var list = (await site.Get("/admin/Delete" + kind)).Body;
        Assert.Contains($"<img src=\"/images/{desc}.png\" width=\"100\" /></td><td>{desc}</td><td>120</td>", list);
        Assert.Equal(desc, (await site.Get($"/images/{desc}.png")).Body);

        var id = Site.IdOf(list, desc, $"Edit{kind}Item");
        Assert.Contains($"value=\"{desc}\"", (await site.Get($"/admin/Edit{kind}Item/{id}")).Body);
        Assert.Equal("/admin", (await site.PostProduct($"/admin/Update{item}Confirmed/{id}", "new" + desc, 130)).Path);
        Assert.Contains($"<td>new{desc}</td><td>130</td>", (await site.Get("/admin/Delete" + kind)).Body);
        // An empty file keeps the old image: the row still shows the image saved under the name
        // from the first edit, new plus desc, beside the newest description.
        Assert.Equal("/admin", (await site.PostProduct($"/admin/Update{item}Confirmed/{id}", "kept" + desc, 140, "")).Path);
        Assert.Contains($"<img src=\"/images/new{desc}.png\" width=\"100\" /></td><td>kept{desc}</td>", (await site.Get("/admin/Delete" + kind)).Body);

        Assert.Equal("/admin/edit", (await site.Get($"/admin/Delete{item}Item/{id}")).Path);
        Assert.DoesNotContain(desc, (await site.Get("/admin/Delete" + kind)).Body);
    }

    [Fact]
    public async Task AFileThatIsNoImageIsNeitherSavedNorServed()
    {
        var desc = "notes" + Guid.NewGuid().ToString("N");
        // The site answers with an error status here, which Site's Read turns into
        // HttpRequestException.
        await Assert.ThrowsAsync<HttpRequestException>(() => site.PostProduct("/admin/addLaptop", desc, 120, desc + ".txt"));
        await Assert.ThrowsAsync<HttpRequestException>(() => site.Get($"/images/{desc}.txt"));
    }

    [Fact]
    public async Task LoggingOutLeadsHome()
    {
        // Visiting /admin/login logs out and redirects to the home page.
        Assert.Equal("/", (await site.Get("/admin/login")).Path);
    }
}
