using System.Net;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using Infrastructure.Database;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using netDumbster.smtp;

namespace ReconciliationPro.Tests;

/// <summary>
/// The real API on a fresh SQLite file, mailing to an SMTP server of its own; tokens come from the
/// running sign-in stand-in.
/// </summary>
public sealed class ApiFactory : WebApplicationFactory<Program>
{
    private readonly string _database = Path.Combine(Path.GetTempPath(), $"reconciliation-tests-{Guid.NewGuid():N}.db");

    public SimpleSmtpServer Smtp { get; } = Configuration.Configure().WithRandomPort().Build();

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        // These settings replace the app's connection string and SMTP port for this host only.
        builder.UseSetting("ConnectionStrings:Database", $"Data Source={_database}");
        builder.UseSetting("Smtp:Port", Smtp.Configuration.Port.ToString());
    }

    /// <summary>
    /// Gets a JWT for userId, or for a new Guid when userId is null, and returns a test-server
    /// client that sends it as a bearer token. The sign-in URL is read from the API's own
    /// configuration, and reading Services starts the host first.
    /// </summary>
    public async Task<HttpClient> SignInAsync(string userId = null, string email = null)
    {
        using var signIn = new HttpClient { BaseAddress = new Uri(Services.GetRequiredService<IConfiguration>()["RemoteServices:SignInBaseUrl"]) };
        var answer = await signIn.PostAsJsonAsync("/api/v1/SignIn/token", new { userId = userId ?? Guid.NewGuid().ToString(), email });
        var client = CreateClient();
        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer",
            (await answer.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("token").GetString());
        return client;
    }

    /// <summary>
    /// Adds and saves all rows in one scoped context, so seeding bypasses the endpoints and their
    /// handlers.
    /// </summary>
    public async Task SeedAsync(params object[] rows)
    {
        using var scope = Services.CreateScope();
        var context = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>();
        context.AddRange(rows);
        await context.SaveChangesAsync();
    }

    /// <summary>
    /// ClearAllPools closes pooled SQLite connections that still hold the file open, which would
    /// otherwise block File.Delete on Windows.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        Smtp.Stop();
        SqliteConnection.ClearAllPools();
        File.Delete(_database);
    }
}

public static class HttpClientExtensions
{
    /// <summary>
    /// Sends a request below api/v1/ and answers its status with its JSON body, if any.
    /// </summary>
    public static async Task<(HttpStatusCode Status, JsonElement Body)> SendJsonAsync(this HttpClient client, HttpMethod method, string url, object body = null)
    {
        using var request = new HttpRequestMessage(method, "api/v1/" + url) { Content = body is null ? null : JsonContent.Create(body) };
        using var response = await client.SendAsync(request);
        var text = await response.Content.ReadAsStringAsync();
        // An empty body yields a default JsonElement. Clone detaches the element from the parsed
        // document.
        return (response.StatusCode, text.Length == 0 ? default : JsonDocument.Parse(text).RootElement.Clone());
    }

    /// <summary>
    /// POST always sends a body, {} when none is given.
    /// </summary>
    public static Task<(HttpStatusCode Status, JsonElement Body)> PostJsonAsync(this HttpClient client, string url, object body = null) =>
        client.SendJsonAsync(HttpMethod.Post, url, body ?? new { });

    public static Task<(HttpStatusCode Status, JsonElement Body)> GetJsonAsync(this HttpClient client, string url) =>
        client.SendJsonAsync(HttpMethod.Get, url);
}
