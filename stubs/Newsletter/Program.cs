// Stand-in for the newsletter sign-up server that the app posts to, which can't be had here: an ASP.NET
// minimal API on 127.0.0.1 (port by argument, 5055 by default). Point the app's addresses at it with http_proxy.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

public static class Newsletter
{
    public static void Main(string[] args) => Create(args.Length > 0 ? args[0] : "5055").Run();

    // POST /subscribe/post with u, id and MERGE0: keeps each well-formed address subscribed to its list.
    public static WebApplication Create(string port)
    {
        var builder = WebApplication.CreateBuilder();
        builder.WebHost.UseUrls("http://127.0.0.1:" + port);
        builder.Logging.ClearProviders();
        var app = builder.Build();
        var lists = new Dictionary<string, HashSet<string>>();
        app.MapPost("/subscribe/post", async (HttpRequest request) =>
        {
            var form = await request.ReadFormAsync();
            foreach (var field in new[] { "u", "id", "MERGE0" })
                if (string.IsNullOrEmpty(form[field])) return Results.Text("missing field " + field, statusCode: 400);
            string email = form["MERGE0"], list = form["u"] + "/" + form["id"];
            if (!Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$")) return Results.Text("not an e-mail address: " + email, statusCode: 400);
            lock (lists)
            {
                if (!lists.TryGetValue(list, out var members)) lists[list] = members = new HashSet<string>();
                members.Add(email);
            }
            System.Console.WriteLine("subscribed " + email + " to " + list);
            return Results.Text(email + " subscribed");
        });
        return app;
    }
}
