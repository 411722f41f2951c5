/*
 * Drives the customer pages of the running site: listing each kind, adding items to the cart,
 * checking out, searching by price and logging out. The products come from the admin forms.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

public class CustomerTests
{
    readonly Site site = new Site();
    readonly string name = "customer" + Guid.NewGuid().ToString("N");

    /// <summary>
    /// Adds a fresh product of a kind through the admin form, finds its row on the customer list
    /// page, puts it in the cart and returns its description. page and cartKind are spelled
    /// differently from kind, for example footWear and FootWear for Footwear.
    /// </summary>
    async Task<string> AddToCart(string kind, string page, string cartKind, int price)
    {
        var desc = kind + Guid.NewGuid().ToString("N");
        await site.PostProduct("/admin/add" + kind, desc, price);
        var list = (await site.Get("/customer/" + page)).Body;
        Assert.Contains($"<td>{desc}</td><td>{price}</td>", list);
        var cart = await site.Get($"/customer/Add{cartKind}ToCart/{Site.IdOf(list, desc, $"Add{cartKind}ToCart")}");
        Assert.Equal("/customer/ViewCart", cart.Path);
        Assert.Contains($"<td>{desc}</td>", cart.Body);
        return desc;
    }

    [Theory]
    [InlineData("Clothes", "clothes", "Clothes")]
    [InlineData("Desktop", "desktop", "Desktop")]
    [InlineData("Footwear", "footWear", "FootWear")]
    [InlineData("Laptop", "laptop", "Laptop")]
    [InlineData("Mobile", "mobile", "Mobile")]
    public async Task EachKindIsListedAndGoesInTheCart(string kind, string page, string cartKind)
    {
        await site.SignUpAndLogIn(name, "pw");
        await AddToCart(kind, page, cartKind, 50);
    }

    [Fact]
    public async Task CheckOutBillsTheCartAndReportsItOnce()
    {
        // Before anyone has logged in, checkout sends the visitor to the log-in page.
        Assert.Equal("/Home/login", (await site.Get("/customer/CheckOut")).Path);
        await site.SignUpAndLogIn(name, "pw");
        // Logging out empties the cart, so items left by other tests do not count in the total
        // below.
        await site.Get("/customer/login");
        await AddToCart("Laptop", "laptop", "Laptop", 900);
        await AddToCart("Mobile", "mobile", "Mobile", 250);
        // 900 + 250 gives 1150; a second checkout finds the cart already billed and empty, and
        // shows Total: 0.
        Assert.Contains("Total: 1150", (await site.Get("/customer/CheckOut")).Body);
        Assert.Contains("Total: 0", (await site.Get("/customer/CheckOut")).Body);
        // The report must list this user's bill of 1150 exactly once.
        Assert.Single(Regex.Matches((await site.Get("/admin/report")).Body, $"<td>{name}</td><td>1150</td>"));
    }

    /// <summary>
    /// id selects the kind for SearchThings, from 1 for Mobile to 5 for Clothes; id 6 matches no
    /// kind, and the answer is empty.
    /// </summary>
    [Theory]
    [InlineData("Mobile", 1)]
    [InlineData("Desktop", 2)]
    [InlineData("Laptop", 3)]
    [InlineData("Footwear", 4)]
    [InlineData("Clothes", 5)]
    public async Task SearchKeepsPricesInTheRange(string kind, int id)
    {
        var desc = kind + Guid.NewGuid().ToString("N");
        // Four products are priced 7000 to 7003; min 7001 and max 7002 must keep both ends and
        // drop the two outside prices, so the range is inclusive.
        for (var price = 7000; price <= 7003; price++)
        {
            await site.PostProduct("/admin/add" + kind, desc + price, price);
        }
        var found = (await site.Get($"/customer/SearchThings/{id}?min=7001&max=7002")).Body;
        Assert.Contains(desc + 7001, found);
        Assert.Contains(desc + 7002, found);
        Assert.DoesNotContain(desc + 7000, found);
        Assert.DoesNotContain(desc + 7003, found);
    }

    [Fact]
    public async Task SearchAnswersNothingForAnotherKind()
    {
        Assert.Equal("", (await site.Get("/customer/SearchThings/6?min=0&max=100000")).Body);
    }

    [Fact]
    public async Task LoggingOutEmptiesTheCart()
    {
        await site.SignUpAndLogIn(name, "pw");
        var desc = await AddToCart("Desktop", "desktop", "Desktop", 400);
        // Visiting /customer/login logs out and redirects to the home page.
        Assert.Equal("/", (await site.Get("/customer/login")).Path);
        Assert.DoesNotContain(desc, (await site.Get("/customer/ViewCart")).Body);
    }
}
