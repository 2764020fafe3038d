/*
 * Drives the transaction definition endpoints over HTTP through the shared ApiFactory fixture,
 * covering create, the paged list, fetch by id, update and the not-found answers. CreateAsync is
 * the common starting point: it posts a definition, finds the new row in the full list by its
 * description, and checks that the create answer carried that row's id. The tests share one
 * fixture, so rows made by earlier tests stay in the data. For that reason the assertions use
 * lower bounds or the newest row rather than exact counts.
 */
using System.Net;
using System.Text.Json;

namespace ReconciliationPro.Tests;

public class TransactionDefinitionTests(ApiFactory api) : IClassFixture<ApiFactory>
{
    private const string Route = "Transaction/";

    private static async Task<JsonElement> CreateAsync(HttpClient client, string description)
    {
        var (status, answer) = await client.PostJsonAsync(Route + "Create-transaction-definition",
            new { description, typeCode = "DR", elementCategoryID = 2, isActive = true });
        Assert.Equal(HttpStatusCode.OK, status);
        var (_, all) = await client.PostJsonAsync(Route + "Get-All-Transaction-Lists");
        // Last rather than Single, so a description that already exists in the shared data still
        // yields the newest match instead of failing.
        var created = all.GetProperty("data").EnumerateArray().Last(d => d.GetProperty("description").GetString() == description);
        // The create call answers the new id as a string in data, so transID 5 must come back as
        // "5".
        Assert.Equal(created.GetProperty("transID").GetInt32().ToString(), answer.GetProperty("data").GetString());
        return created;
    }

    [Fact]
    public async Task Creates_a_definition_stamped_with_the_caller()
    {
        var userId = Guid.NewGuid().ToString();
        var client = await api.SignInAsync(userId);
        var created = await CreateAsync(client, "Bank charge");

        // The by-id answer is the definition object at the body root, with no data wrapper as the
        // list has.
        var (status, definition) = await client.GetJsonAsync($"{Route}Get-All-Transaction-By-Id?id={created.GetProperty("transID").GetInt32()}");
        Assert.Equal(HttpStatusCode.OK, status);
        Assert.Equal("Bank charge", definition.GetProperty("description").GetString());
        // Category 2 is the value CreateAsync always sends.
        Assert.Equal(2, definition.GetProperty("elementCategoryID").GetInt64());
        Assert.Equal(userId, definition.GetProperty("createdBy").GetString());
    }

    [Fact]
    public async Task Pages_the_definitions_with_load_options()
    {
        var client = await api.SignInAsync();
        await CreateAsync(client, "First");
        var second = await CreateAsync(client, "Second");

        // With take 1 and TransID sorted descending, the single row returned is the highest id,
        // which is "Second" because it was created last.
        var (_, page) = await client.PostJsonAsync(Route + "Get-All-Transaction-Lists", new
        {
            loadOptions = new { take = 1, requireTotalCount = true, sort = new[] { new { selector = "TransID", desc = true } } }
        });
        // totalCount counts every stored row, not just the page, and other tests add rows too, so
        // only a lower bound of 2 holds.
        Assert.True(page.GetProperty("totalCount").GetInt32() >= 2);
        Assert.Equal(second.GetProperty("transID").GetInt32(), Assert.Single(page.GetProperty("data").EnumerateArray()).GetProperty("transID").GetInt32());
    }

    [Fact]
    public async Task Updates_the_stored_definition_and_keeps_its_creation_audit()
    {
        var creatorId = Guid.NewGuid().ToString();
        // One user creates the row and a different sign-in updates it, so createdBy must still
        // name the creator afterwards.
        var created = await CreateAsync(await api.SignInAsync(creatorId), "Old");
        var id = created.GetProperty("transID").GetInt32();
        var client = await api.SignInAsync();

        var (status, _) = await client.PostJsonAsync(Route + "Update-Transaction-Definition",
            new { transID = id, description = "New", typeCode = "CR", elementCategoryID = 1, isActive = false });
        Assert.Equal(HttpStatusCode.OK, status);

        var (_, definition) = await client.GetJsonAsync($"{Route}Get-All-Transaction-By-Id?id={id}");
        Assert.Equal("New", definition.GetProperty("description").GetString());
        Assert.Equal("CR", definition.GetProperty("typeCode").GetString());
        Assert.False(definition.GetProperty("isActive").GetBoolean());
        Assert.Equal(creatorId, definition.GetProperty("createdBy").GetString());
        // The creation time read from the list before the update must be unchanged after it.
        Assert.Equal(created.GetProperty("createdAt").GetDateTime(), definition.GetProperty("createdAt").GetDateTime());
    }

    [Fact]
    public async Task Answers_not_found_for_an_unknown_definition()
    {
        var client = await api.SignInAsync();
        // Id 999 is expected to be absent, and both the read and the update must answer NotFound
        // for it.
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetJsonAsync($"{Route}Get-All-Transaction-By-Id?id=999")).Status);
        Assert.Equal(HttpStatusCode.NotFound, (await client.PostJsonAsync(Route + "Update-Transaction-Definition",
            new { transID = 999, description = "x", typeCode = "DR", elementCategoryID = 1, isActive = true })).Status);
    }
}
