// A stand-in of the game's server scores.example (which can't be had here): in memory, bound to loopback.
// It answers the paths that the scripts in src/Assets/Scripts/Serwer request, with the answers they expect.
// Run: dotnet run --project stubs/ScoresServer -- --urls http://127.0.0.1:8080 [--winning-mode YES|NO]
using System.Globalization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

public static class ScoresServerApp
{
    public const string DefaultUrl = "http://127.0.0.1:8080";

    class Score
    {
        public string UserId;
        public long Value;
    }

    public static void Main(string[] args)
    {
        Build(args).Run();
    }

    // Builds the server (not started). Options: --urls (default http://127.0.0.1:8080)
    // and --winning-mode YES|NO (default NO).
    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions
        {
            Args = args,
            ContentRootPath = AppContext.BaseDirectory,
        });
        builder.Logging.SetMinimumLevel(LogLevel.Warning);

        builder.WebHost.UseUrls(builder.Configuration["urls"] ?? DefaultUrl);

        string winningMode = string.Equals(builder.Configuration["winning-mode"], "YES", StringComparison.OrdinalIgnoreCase) ? "YES" : "NO";
        string imagePath = Path.Combine(AppContext.BaseDirectory, "brandedGraphic.png");
        byte[] image = File.ReadAllBytes(imagePath);
        string imageDate = File.GetLastWriteTime(imagePath).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

        var gate = new object();
        var userNames = new Dictionary<string, string>();
        var userMails = new Dictionary<string, string>();
        var scores = new Dictionary<string, List<Score>>();

        var app = builder.Build();
        const string root = "/index.php/ajax/Common";

        app.MapPost(root + "/User/addOrModifyUser", async (HttpRequest request) =>
        {
            var form = await ReadForm(request);
            lock (gate) userNames[(string)form["userId"] ?? ""] = (string)form["userName"] ?? "";
            return Text("OK");
        });

        app.MapPost(root + "/User/receive_user_mail", async (HttpRequest request) =>
        {
            var form = await ReadForm(request);
            string mail = ((string)form["mail"] ?? "").Trim();
            if (mail.Length == 0)
                return Text("NO_MAIL");
            lock (gate) userMails[(string)form["userId"] ?? ""] = mail;
            return Text("OK");
        });

        app.MapPost(root + "/Score/addScore", async (HttpRequest request) =>
        {
            var form = await ReadForm(request);
            long value = long.Parse(form["score"], CultureInfo.InvariantCulture);
            string gameType = (string)form["gameType"] ?? "";
            lock (gate)
            {
                if (!scores.TryGetValue(gameType, out var list))
                    scores[gameType] = list = new List<Score>();
                list.Add(new Score { UserId = (string)form["userId"] ?? "", Value = value });
            }
            return Text("OK");
        });

        app.MapPost(root + "/Score/getHighScores", async (HttpRequest request) =>
        {
            var form = await ReadForm(request);
            int positions = int.Parse(form["positions"], CultureInfo.InvariantCulture);
            lock (gate)
            {
                scores.TryGetValue((string)form["gameType"] ?? "", out var list);
                var best = (list ?? new List<Score>()).OrderByDescending(s => s.Value).Take(positions)
                    .Select((s, i) => new
                    {
                        position = i + 1,
                        userId = s.UserId,
                        userName = userNames.TryGetValue(s.UserId, out string name) ? name : "",
                        score = s.Value,
                    })
                    .ToList();
                return Results.Json(best);
            }
        });

        app.MapGet(root + "/Settings/checkWinningMode", () => Text(winningMode));
        app.MapGet(root + "/Settings/getBrandImgDate", () => Text(imageDate));
        app.MapGet("/img/brand/2/brandedGraphic.png", () => Results.Bytes(image, "image/png"));

        return app;
    }

    static async Task<IFormCollection> ReadForm(HttpRequest request)
    {
        return request.HasFormContentType ? await request.ReadFormAsync() : FormCollection.Empty;
    }

    static IResult Text(string text)
    {
        return Results.Text(text, "text/plain");
    }
}
