/*
 * Fetches one page from each of the Home, admin and customer controllers and checks that its
 * heading appears.
 */
using System.Threading.Tasks;

public class PageTests
{
    [Theory]
    [InlineData("/", "<h2>Online Shopping Store</h2>")]
    [InlineData("/Home/contact", "<h2>Contact</h2>")]
    [InlineData("/admin/about", "<h2>About</h2>")]
    [InlineData("/customer/news", "<h2>News</h2>")]
    public async Task EachControllerShowsItsPages(string path, string content)
    {
        var page = await new Site().Get(path);
        Assert.Contains(content, page.Body);
    }
}
