/*
 * Exercises the user endpoints: registration, setting a password from the mailed token, profile
 * and role updates, listing, and lookups by id and by email. It also covers the client secret key
 * endpoint. Registration runs through two helpers. CreateRoleAsync creates a role and reads back
 * its id by name. RegisterAsync registers a user with that role and pulls the verification token
 * from the last mail the fixture's SMTP capture received for that address. Each test uses its own
 * email address so that users created in the shared fixture do not collide.
 */
using System.Net;
using System.Text.RegularExpressions;
using Infrastructure.Database;
using Microsoft.Extensions.DependencyInjection;

namespace ReconciliationPro.Tests;

public class UserTests(ApiFactory api) : IClassFixture<ApiFactory>
{
    private async Task<string> CreateRoleAsync(string name)
    {
        var client = await api.SignInAsync();
        await client.PostJsonAsync("create-role", new { roleName = name });
        var (_, roles) = await client.PostJsonAsync("get-all-roles");
        // Single needs exactly one role with this name, so repeated calls with the same name, such
        // as the default Staff, rely on create-role not adding a second copy.
        return roles.EnumerateArray().Single(r => r.GetProperty("name").GetString() == name).GetProperty("id").GetString();
    }

    /// <summary>
    /// Registers a user and answers its id with the verification token of the mail it was sent.
    /// </summary>
    private async Task<(string Id, string Token)> RegisterAsync(string email, string roleName = "Staff")
    {
        var roleId = await CreateRoleAsync(roleName);
        var (status, body) = await (await api.SignInAsync()).PostJsonAsync("users/register", new { email, firstName = "Ada", lastName = "Obi", roleId });
        Assert.Equal(HttpStatusCode.OK, status);
        // The newest mail sent to this address is taken, so an earlier registration mail to it
        // would be ignored.
        var mail = api.Smtp.ReceivedEmail.Last(m => m.ToAddresses.Any(a => a.Address == email));
        Assert.Equal("Initial Password", mail.Headers["Subject"]);
        // Takes the first lowercase GUID in the form 8-4-4-4-12 from the first message part; if
        // there is none the token is an empty string.
        var token = Regex.Match(mail.MessageParts[0].BodyData, "[0-9a-f]{8}(-[0-9a-f]{4}){3}-[0-9a-f]{12}").Value;
        // The register answer nests the new user's id under data.
        return (body.GetProperty("data").GetProperty("id").GetString(), token);
    }

    [Fact]
    public async Task Registers_a_user_once_and_mails_the_token_that_sets_its_password()
    {
        var (id, token) = await RegisterAsync("ada@example.com");
        var anonymous = api.CreateClient();
        // A second registration with the address in upper case must be refused as a conflict, so
        // duplicates are matched regardless of case.
        Assert.Equal(HttpStatusCode.Conflict, (await (await api.SignInAsync()).PostJsonAsync("users/register",
            new { email = "ADA@example.com", firstName = "A", lastName = "B", roleId = "x" })).Status);
        // Registration needs a signed-in caller.
        Assert.Equal(HttpStatusCode.Unauthorized, (await anonymous.PostJsonAsync("users/register",
            new { email = "eve@example.com", firstName = "E", lastName = "V", roleId = "x" })).Status);

        // Setting the password needs no sign-in, only the mailed token.
        var (status, _) = await anonymous.PostJsonAsync("users/reset-password", new { verificationToken = token, newPassword = "S3cret!pw", confirmPassword = "S3cret!pw" });
        Assert.Equal(HttpStatusCode.OK, status);
        // The user is read straight from the database through a fresh scope, because the stored
        // hash and flag are not checked over HTTP.
        using var scope = api.Services.CreateScope();
        var user = await scope.ServiceProvider.GetRequiredService<ApplicationDbContext>().Users.FindAsync(id);
        Assert.NotNull(user.PasswordHash);
        // Once the password is set, the user is no longer required to change it.
        Assert.False(user.MustChangePassword);

        // An unknown token must answer BadRequest.
        Assert.Equal(HttpStatusCode.BadRequest, (await anonymous.PostJsonAsync("users/reset-password",
            new { verificationToken = "unknown", newPassword = "x", confirmPassword = "x" })).Status);
    }

    [Fact]
    public async Task Updates_the_profile_and_role_of_a_user()
    {
        var (id, _) = await RegisterAsync("bola@example.com", "Teller");
        var managerId = await CreateRoleAsync("Manager");
        var client = await api.SignInAsync();

        // The update finds the user by email and moves them from Teller to Manager.
        var (status, _) = await client.PostJsonAsync("users/update-user-profile", new { email = "bola@example.com", firstName = "Bolanle", lastName = "Ade", roleId = managerId });
        Assert.Equal(HttpStatusCode.OK, status);

        var (_, user) = await client.GetJsonAsync($"users/get-user-by-userId?userId={id}");
        Assert.Equal("Bolanle", user.GetProperty("firstName").GetString());
        var (_, appUsers) = await client.GetJsonAsync("users/get-all-app-users");
        var entry = appUsers.EnumerateArray().Single(u => u.GetProperty("emailAddress").GetString() == "bola@example.com");
        // The role property is an array of role names, and it must now hold only Manager, so the
        // old Teller role was replaced rather than added to.
        Assert.Equal(["Manager"], entry.GetProperty("role").EnumerateArray().Select(r => r.GetString()));

        Assert.Equal(HttpStatusCode.NotFound, (await client.PostJsonAsync("users/update-user-profile",
            new { email = "nobody@example.com", firstName = "N", lastName = "O", roleId = managerId })).Status);
    }

    [Fact]
    public async Task Lists_the_users_whole_and_paged()
    {
        await RegisterAsync("chi@example.com");
        var client = await api.SignInAsync();

        var (_, whole) = await client.PostJsonAsync("users/get-all-users");
        var users = whole.GetProperty("data").EnumerateArray().ToList();
        Assert.Contains(users, u => u.GetProperty("email").GetString() == "chi@example.com");

        var (_, page) = await client.PostJsonAsync("users/get-all-users", new { loadOptions = new { take = 1, requireTotalCount = true } });
        // A page of one row must still report the total of the whole list.
        Assert.Equal(users.Count, page.GetProperty("totalCount").GetInt32());
        Assert.Single(page.GetProperty("data").EnumerateArray());
    }

    [Fact]
    public async Task Finds_a_user_by_id()
    {
        var (id, _) = await RegisterAsync("dayo@example.com");
        var client = await api.SignInAsync();

        var (status, user) = await client.GetJsonAsync($"users/get-user-by-userId?userId={id}");
        Assert.Equal(HttpStatusCode.OK, status);
        Assert.Equal("dayo@example.com", user.GetProperty("email").GetString());
        // A random GUID matches no user and must answer NotFound.
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetJsonAsync($"users/get-user-by-userId?userId={Guid.NewGuid()}")).Status);
    }

    [Fact]
    public async Task Answers_by_email_only_the_callers_own_profile_and_alike_for_foreign_and_unknown()
    {
        var (id, _) = await RegisterAsync("emeka@example.com");
        await RegisterAsync("funmi@example.com");
        // Signs in as the registered user with that user's id and email, so the caller owns the
        // emeka profile only.
        var client = await api.SignInAsync(id, "emeka@example.com");

        var (status, user) = await client.GetJsonAsync("users/get-user-by-email?email=emeka@example.com");
        Assert.Equal(HttpStatusCode.OK, status);
        Assert.Equal(id, user.GetProperty("id").GetString());
        var foreign = await client.GetJsonAsync("users/get-user-by-email?email=funmi@example.com");
        Assert.Equal(HttpStatusCode.Unauthorized, foreign.Status);
        var unknown = await client.GetJsonAsync("users/get-user-by-email?email=ghost@example.com");
        // A foreign address and an unknown address must give the same status and the same raw
        // body, so the answer does not show whether another account exists.
        Assert.Equal((foreign.Status, foreign.Body.GetRawText()), (unknown.Status, unknown.Body.GetRawText()));
    }

    [Fact]
    public async Task Generates_a_new_client_secret_key_on_every_call_for_a_signed_in_caller()
    {
        var client = await api.SignInAsync();
        var (status, first) = await client.PostJsonAsync("users/generate-client-secret-key", new { payerUtin = "1234567890" });
        var (_, second) = await client.PostJsonAsync("users/generate-client-secret-key", new { payerUtin = "1234567890" });

        Assert.Equal(HttpStatusCode.OK, status);
        // The key must be exactly 64 uppercase hex characters.
        Assert.Matches("^[0-9A-F]{64}$", first.GetProperty("data").GetString());
        // Two calls with the same payerUtin must give different keys.
        Assert.NotEqual(first.GetProperty("data").GetString(), second.GetProperty("data").GetString());
        // An empty payerUtin is rejected, and a client without a token is refused.
        Assert.Equal(HttpStatusCode.BadRequest, (await client.PostJsonAsync("users/generate-client-secret-key", new { payerUtin = "" })).Status);
        Assert.Equal(HttpStatusCode.Unauthorized, (await api.CreateClient().PostJsonAsync("users/generate-client-secret-key", new { payerUtin = "1234567890" })).Status);
    }
}
