// Stand-in for the outside servers that the API reaches, all on this machine:
// - the sign-in service: issues a JWT for a user id, signed with the API's own Jwt settings;
// - the payer registration service: answers the states of Data/states.json;
// - the collection service: answers the collections of Data/collections.json for a bank and date range;
// - an SMTP server (netDumbster) that prints every mail it receives.
using System.Security.Claims;
using System.Text;
using System.Text.Json;
using Microsoft.IdentityModel.JsonWebTokens;
using Microsoft.IdentityModel.Tokens;
using netDumbster.smtp;

var builder = WebApplication.CreateBuilder(args);
builder.Configuration.AddJsonFile(Path.Combine(AppContext.BaseDirectory, "api.appsettings.json"));
var app = builder.Build();
var config = app.Configuration;
string DataFile(string name) => Path.Combine(AppContext.BaseDirectory, "Data", name);

app.MapPost("/api/v1/SignIn/token", (TokenRequest request) =>
{
    var token = new JsonWebTokenHandler().CreateToken(new SecurityTokenDescriptor
    {
        Issuer = config["Jwt:Issuer"],
        Audience = config["Jwt:Audience"],
        Expires = DateTime.UtcNow.AddHours(8),
        Subject = new ClaimsIdentity([new Claim("sub", request.UserId), new Claim("email", request.Email ?? "")]),
        SigningCredentials = new SigningCredentials(
            new SymmetricSecurityKey(Encoding.UTF8.GetBytes(config["Jwt:Key"])), SecurityAlgorithms.HmacSha256)
    });
    return Results.Ok(new { token });
});

app.MapGet("/api/v1/PayerRegistration/get-state-lists",
    () => Results.Text(File.ReadAllText(DataFile("states.json")), "application/json"));

app.MapGet("/api/v1/Collections/pull-collection-report", (string bankCode, DateTime startDate, DateTime endDate) =>
    JsonSerializer.Deserialize<List<Collection>>(File.ReadAllText(DataFile("collections.json")), JsonSerializerOptions.Web)
        .Where(c => c.BankCode == bankCode && c.PaymentDate.Date >= startDate.Date && c.PaymentDate.Date <= endDate.Date));

using var smtp = SimpleSmtpServer.Start(int.Parse(config["Smtp:Port"]));
smtp.MessageReceived += (_, e) => Console.WriteLine(
    $"Mail to {string.Join(", ", e.Message.ToAddresses.Select(a => a.Address))}\nSubject: {e.Message.Subject}\n{e.Message.MessageParts[0].BodyData}\n");

app.Run();

record TokenRequest(string UserId, string Email);

record Collection(string PayerName, string BankCode, decimal Amount, DateTime PaymentDate, string Reference);
