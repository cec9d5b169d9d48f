// Stand-in for the club site's mobile API (Constants.WebService.LiveUrl), which can't be reached
// from here. It serves the JSON files of a data folder under /MobileApi/ as the site would:
// Login checks users.json and answers with the site's cookie, a library entry that is not
// ShowOnPublic goes out empty to a request without that cookie, Schedule is the cookie's user's
// schedule/<UserName>.json, and every answer has an ETag that If-None-Match turns into a 304.
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;

public static class MobileApi
{
    const string CookieName = ".CoachManagement.Web";

    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        builder.WebHost.UseUrls(builder.Configuration["urls"] ?? "http://127.0.0.1:5080");
        var app = builder.Build();
        var data = builder.Configuration["data"] ?? "data";
        string Read(string file) => File.ReadAllText(Path.Combine(data, file));

        JsonNode User(HttpContext context) => JsonNode.Parse(Read("users.json")).AsArray()
            .FirstOrDefault(x => Token(x) == context.Request.Cookies[CookieName]);

        var api = app.MapGroup("/MobileApi");
        api.MapPost("/Login", async (HttpContext context) =>
        {
            var form = await context.Request.ReadFormAsync();
            var user = JsonNode.Parse(Read("users.json")).AsArray().FirstOrDefault(x =>
                (string)x["UserName"] == form["UserName"] && (string)x["Password"] == form["Password"] && form["Password"] != "");
            if (user == null)
            {
                return Results.Unauthorized();
            }
            context.Response.Cookies.Append(CookieName, Token(user));
            return Results.Ok();
        });
        api.MapGet("/ContentLibrary", (HttpContext context) =>
        {
            var library = JsonNode.Parse(Read("library.json"));
            if (User(context) == null)
            {
                EmptyNonPublic(library["TopLevelHeadings"] as JsonArray);
            }
            return Answer(context, library.ToJsonString());
        });
        api.MapGet("/Contacts", (HttpContext context) => Answer(context, Read("contacts.json")));
        api.MapGet("/Schedule", (HttpContext context) =>
        {
            var user = User(context);
            if (user == null)
            {
                return Results.Unauthorized();
            }
            return Answer(context, Read(Path.Combine("schedule", (string)user["UserName"] + ".json")));
        });
        return app;
    }

    /// <summary>
    /// The cookie's value stands for the user: a hash of the name and password, so it survives a
    /// restart and goes when the password changes.
    /// </summary>
    static string Token(JsonNode user) =>
        Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(user["UserName"] + ":" + user["Password"])));

    static void EmptyNonPublic(JsonArray entries)
    {
        foreach (var entry in entries ?? new JsonArray())
        {
            if (entry["ShowOnPublic"]?.GetValue<bool>() == true)
            {
                EmptyNonPublic(entry["Children"] as JsonArray);
                continue;
            }
            foreach (var key in new[] { "ContentHtml", "VideoUrl", "HlsVideoUrl", "ContentGalleryItems", "Children" })
            {
                entry.AsObject().Remove(key);
            }
        }
    }

    static IResult Answer(HttpContext context, string body)
    {
        var etag = "\"" + Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(body)))[..16] + "\"";
        context.Response.Headers.ETag = etag;
        if (context.Request.Headers.IfNoneMatch == etag)
        {
            return Results.StatusCode(StatusCodes.Status304NotModified);
        }
        return Results.Text(body, "application/json");
    }

    public static void Main(string[] args) => Build(args).Run();
}
