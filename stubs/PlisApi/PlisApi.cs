// Stand-in for the PLIS breeders' web API that winreg calls through Helpers/PlisApiHelper.cs. It is not the real service:
// a small ASP.NET Core app that the tests start in-process on 127.0.0.1, over an in-memory copy of seed.json (users, herds,
// bulls, inseminations, offspring, farm access, versions). Answers are computed from that data in the JSON shapes of
// Helpers/PlisApiModel. It has no licence answer: the program sends the licence request to its fixed host, never here.
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace PlisApi;

/// <summary>A running stand-in: the web app, the address it listens on (ends with "/") and its data (posted app status lands in "appStatus").</summary>
public sealed class PlisServer : IAsyncDisposable
{
    public required WebApplication App { get; init; }
    public required string BaseUrl { get; init; }
    public required JsonObject Registry { get; init; }
    public ValueTask DisposeAsync() => App.DisposeAsync();
}

public static class PlisApi
{
    static readonly JsonSerializerOptions Out = new() { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    /// <summary>Starts the API on url (port 0 = any free port) over a fresh copy of the seed file.</summary>
    public static PlisServer Start(string url = "http://127.0.0.1:0", string? seedPath = null)
    {
        seedPath ??= Path.Combine(Path.GetDirectoryName(typeof(PlisApi).Assembly.Location)!, "PlisApi", "seed.json");
        var reg = JsonNode.Parse(File.ReadAllText(seedPath))!.AsObject();
        var tokens = new HashSet<string>();
        var gate = new object();

        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.UseUrls(url);
        var app = builder.Build();

        // Sign-in: GET transfer/login.aspx?login=..&password=.. -> {"token": "..."}; wrong credentials -> 401.
        app.MapGet("/transfer/login.aspx", (string? login, string? password) =>
        {
            lock (gate)
            {
                if (!Arr(reg, "users").Any(u => Str(u, "login") == login && Str(u, "password") == password))
                    return Json(new JsonObject { ["message"] = "Nesprávne prihlasovacie údaje" }, 401);
                string token = Convert.ToHexString(RandomNumberGenerator.GetBytes(24));
                tokens.Add(token);
                return Json(new JsonObject { ["token"] = token });
            }
        });

        app.MapGet("/transfer/download.aspx", (HttpRequest req) =>
        {
            string Q(string name) => req.Query[name].ToString();
            lock (gate)
            {
                if (!tokens.Contains(Q("TOKEN"))) return Json(new JsonObject { ["message"] = "Neplatný token" }, 401);
                switch (Q("data"))
                {
                    case "chovcisfarmy":
                        return Data(Arr(reg, "herds").Where(h => Str(h, "cisfarmy") == Q("cisfarmy")));
                    case "telatakravy":
                        return Data(Arr(reg, "offspring").Where(o => Str(o, "CHOV") == Q("chov") && Str(o, "MATKA") == Q("zviera")));
                    case "inseminacie":
                        return Data(Arr(reg, "inseminations").Where(i => Str(i, "CHOV") == Q("chov") && (Q("zviera") == "" || Str(i, "CISKRAVY") == Q("zviera"))));
                    case "zoznam_byk":
                        return Data(Arr(reg, "bulls"));
                    case "winregappfarms":
                        var farms = reg["farmAccess"]![Q("crhzlogin")] as JsonArray;
                        return Json(new JsonObject { ["data"] = farms?.DeepClone() });
                    case "winregapplastversion":
                        var latest = Arr(reg, "versions").GroupBy(v => Str(v, "TYPE"))
                            .Select(g => g.OrderByDescending(v => (Int(v, "MAJOR"), Int(v, "MINOR"), Int(v, "RELEASE"), Int(v, "BUILD"))).First()!).ToList();
                        if (Q("isnew") == "true") return Data(latest);
                        var ver = latest.FirstOrDefault(v => Str(v, "TYPE") == "Version");
                        return Json(JsonValue.Create(ver == null ? "" : $"{Int(ver, "MAJOR")}.{Int(ver, "MINOR")}.{Int(ver, "RELEASE")}.{Int(ver, "BUILD")}"));
                    case "winregappversions":
                        return Data(Arr(reg, "versions"));
                    default:
                        return Json(new JsonObject { ["message"] = $"Neznáme data '{Q("data")}'" }, 400);
                }
            }
        });

        app.MapPost("/transfer/upload.aspx", async (HttpRequest req) =>
        {
            string Q(string name) => req.Query[name].ToString();
            var body = await JsonNode.ParseAsync(req.Body) as JsonArray;
            lock (gate)
            {
                if (!tokens.Contains(Q("TOKEN"))) return Json(new JsonObject { ["message"] = "Neplatný token" }, 401);
                if (body == null) return Json(new JsonObject { ["message"] = "Očakávané pole JSON" }, 400);
                switch (Q("data"))
                {
                    case "winregappinfo":
                        foreach (var row in body) Arr(reg, "appStatus").Add(row!.DeepClone());
                        return Json(new JsonObject { ["message"] = $"Uložené záznamy: {body.Count}" });
                    case "winregappnewfarms":
                        // The login's new farms get access for every species.
                        var access = reg["farmAccess"]![Q("crhzlogin")] as JsonArray ?? new JsonArray();
                        reg["farmAccess"]![Q("crhzlogin")] = access;
                        string now = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
                        int added = 0;
                        foreach (var farm in body.Where(f => !access.Any(a => Int(a, "farmid") == Int(f, "farmId"))))
                        {
                            access.Add(new JsonObject
                            {
                                ["farmid"] = Int(farm, "farmId"), ["HD"] = true, ["OS"] = true, ["OV"] = true, ["KY"] = true,
                                ["created_at"] = now, ["updated_at"] = now, ["created_by"] = Q("userName"), ["updated_by"] = Q("userName")
                            });
                            added++;
                        }
                        return Json(new JsonObject { ["message"] = $"Pridané farmy: {added}" });
                    default:
                        return Json(new JsonObject { ["message"] = $"Neznáme data '{Q("data")}'" }, 400);
                }
            }
        });

        app.StartAsync().GetAwaiter().GetResult();
        string address = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>()!.Addresses.First();
        return new PlisServer { App = app, BaseUrl = address.TrimEnd('/') + "/", Registry = reg };
    }

    static JsonArray Arr(JsonObject reg, string name) => (JsonArray)reg[name]!;
    static string Str(JsonNode? n, string key) => n?[key]?.ToString() ?? "";
    static int Int(JsonNode? n, string key) => int.TryParse(Str(n, key), out int i) ? i : 0;
    static IResult Json(JsonNode? node, int status = 200) => Results.Content(node?.ToJsonString(Out) ?? "null", "application/json", System.Text.Encoding.UTF8, status);
    static IResult Data(IEnumerable<JsonNode?> rows) => Json(new JsonObject { ["data"] = new JsonArray(rows.Select(r => r?.DeepClone()).ToArray()) });
}
