using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

[assembly: CollectionBehavior(DisableTestParallelization = true)] // the site keeps one cart for everybody

// One visitor of the running site, with its own cookies.
public class Site
{
    static readonly Uri address = new Uri(Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080/");
    readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = address };

    // The page a request ends on after its redirects, and what it shows.
    public async Task<(string Path, string Body)> Get(string path)
    {
        return await Read(await client.GetAsync(path));
    }

    // Posts a form as a browser does, with the anti-forgery token of the page that holds it.
    public async Task<(string Path, string Body)> Post(string page, string action, params (string, string)[] fields)
    {
        var form = await Get(page);
        var token = Regex.Match(form.Body, "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]*)\"").Groups[1].Value;
        var values = fields.Append(("__RequestVerificationToken", token)).Select(f => new KeyValuePair<string, string>(f.Item1, f.Item2));
        return await Read(await client.PostAsync(action, new FormUrlEncodedContent(values)));
    }

    public async Task<string> SignUpAndLogIn(string user, string password)
    {
        await Post("/Home/register", "/Home/signup", ("user", user), ("password", password));
        return (await Post("/Home/login", "/Home/validateLogin", ("user", user), ("password", password))).Path;
    }

    // Posts a product as the Admin's forms do, with an image named after it, or the file named image ("" sends none, as
    // a browser does when no file is chosen).
    public async Task<(string Path, string Body)> PostProduct(string action, string desc, int price, string image = null)
    {
        image = image ?? desc + ".png";
        var file = new ByteArrayContent(Encoding.UTF8.GetBytes(image == "" ? "" : desc));
        file.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data") { Name = "\"image\"", FileName = $"\"{image}\"" };
        var form = new MultipartFormDataContent
        {
            { new StringContent("7"), "itemNum" },
            { new StringContent(desc), "desc" },
            { new StringContent(price.ToString()), "price" },
            file,
        };
        return await Read(await client.PostAsync(action, form));
    }

    // The id in the link to action on the table row that shows desc.
    public static string IdOf(string page, string desc, string action)
    {
        var row = page.Split("<tr>").Single(r => r.Contains(desc));
        return Regex.Match(row, action + "/(\\d+)").Groups[1].Value;
    }

    static async Task<(string Path, string Body)> Read(HttpResponseMessage response)
    {
        response.EnsureSuccessStatusCode();
        return (response.RequestMessage.RequestUri.AbsolutePath, await response.Content.ReadAsStringAsync());
    }
}
