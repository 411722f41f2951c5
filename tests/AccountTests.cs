/*
 * Checks sign-up and log-in against the running site through Site; each test gets a fresh user
 * name, made unique by a GUID, so no earlier run has taken it.
 */
using System;
using System.Threading.Tasks;

public class AccountTests
{
    readonly Site site = new Site();
    readonly string name = "user" + Guid.NewGuid().ToString("N");

    [Fact]
    public async Task SigningUpTakesTheName()
    {
        // CheckUserName answers "false" before the name is registered and "true" after, so it
        // tells whether a name is taken.
        Assert.Equal("false", (await site.Get("/Home/CheckUserName?user=" + name)).Body);
        var page = await site.Post("/customer/register", "/Home/signup", ("user", name), ("password", "pw"));
        Assert.Equal("/", page.Path);
        Assert.Equal("true", (await site.Get("/Home/CheckUserName?user=" + name)).Body);
    }

    [Fact]
    public async Task SigningUpWithoutPasswordSavesNothing()
    {
        var page = await site.Post("/Home/register", "/Home/signup", ("user", name), ("password", ""));
        Assert.Equal("/Home/register", page.Path);
        Assert.Equal("false", (await site.Get("/Home/CheckUserName?user=" + name)).Body);
    }

    [Fact]
    public async Task LoggingInLandsWhereTheAccountBelongs()
    {
        Assert.Equal("/admin", await site.SignUpAndLogIn("Admin", "admin"));
        Assert.Equal("/customer", await site.SignUpAndLogIn(name, "pw"));
        // A wrong password sends the visitor back to the log-in page rather than to a home page of
        // its own.
        var page = await site.Post("/Home/login", "/Home/validateLogin", ("user", name), ("password", "wrong"));
        Assert.Equal("/Home/login", page.Path);
    }
}
