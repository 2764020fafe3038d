/*
 * Exercises the bank-statement endpoints end to end. Lines are created and updated through bodies
 * wrapped in bankStatement and request objects, then read back by id, listed and paged with grid
 * load options, disabled and deleted. Create answers the new id as a bare number, while update and
 * delete answer true or false in the body, so unknown ids are checked both by status and by body.
 */
using System.Net;

namespace ReconciliationPro.Tests;

public class BankStatementTests(ApiFactory api) : IClassFixture<ApiFactory>
{
    private const string Route = "BankStatement/";

    private static async Task<long> CreateAsync(HttpClient client, string description)
    {
        // %20 is an escaped space, so the path the API matches is Create-Bank Statement.
        var (status, body) = await client.PostJsonAsync(Route + "Create-Bank%20Statement", new
        {
            bankStatement = new { accountId = 1, transactionDate = "2026-11-02", description, amount = -50.25 }
        });
        Assert.Equal(HttpStatusCode.OK, status);
        return body.GetInt64();
    }

    private static Task<(HttpStatusCode Status, System.Text.Json.JsonElement Body)> UpdateAsync(HttpClient client, long id) =>
        client.PostJsonAsync(Route + "Update-Bank%20Statement", new
        {
            request = new { bsId = id, accountId = 1, transactionDate = "2026-11-03", description = "Corrected", amount = 75.5, isActive = true }
        });

    [Fact]
    public async Task Creates_and_updates_a_statement_line()
    {
        var client = await api.SignInAsync();
        var id = await CreateAsync(client, "POS purchase");

        var (status, line) = await client.GetJsonAsync($"{Route}Get-Bank-Statement-By-Id/{id}");
        Assert.Equal(HttpStatusCode.OK, status);
        Assert.Equal("POS purchase", line.GetProperty("description").GetString());

        // Update answers a JSON boolean, which is true here because the line exists.
        Assert.True((await UpdateAsync(client, id)).Body.GetBoolean());
        (_, line) = await client.GetJsonAsync($"{Route}Get-Bank-Statement-By-Id/{id}");
        Assert.Equal("Corrected", line.GetProperty("description").GetString());
        // amount is read as decimal, so 75.5 is checked exactly rather than as a double.
        Assert.Equal(75.5m, line.GetProperty("amount").GetDecimal());
    }

    [Fact]
    public async Task Lists_every_line_and_pages_with_load_options()
    {
        var client = await api.SignInAsync();
        await CreateAsync(client, "One");
        await CreateAsync(client, "Two");

        var (_, whole) = await client.PostJsonAsync(Route + "Get-All-Bank-Statements");
        var count = whole.GetProperty("data").GetArrayLength();
        Assert.True(count >= 2);

        // With skip 1 and take 1 the page holds a single row, while totalCount still counts every
        // row, not just the page.
        var (_, page) = await client.PostJsonAsync(Route + "Get-All-Bank-Statements", new { loadOptions = new { skip = 1, take = 1, requireTotalCount = true } });
        Assert.Equal(count, page.GetProperty("totalCount").GetInt32());
        Assert.Single(page.GetProperty("data").EnumerateArray());
    }

    [Fact]
    public async Task Disables_then_deletes_a_line()
    {
        var client = await api.SignInAsync();
        var id = await CreateAsync(client, "Transfer");

        Assert.Equal(HttpStatusCode.OK, (await client.PostJsonAsync($"{Route}Disable/{id}")).Status);
        // Disabling keeps the line readable by id, only with isActive set to false.
        Assert.False((await client.GetJsonAsync($"{Route}Get-Bank-Statement-By-Id/{id}")).Body.GetProperty("isActive").GetBoolean());

        Assert.True((await client.SendJsonAsync(HttpMethod.Delete, $"{Route}Delete-Bank-Statement/{id}")).Body.GetBoolean());
        // After delete the line is gone from the database, not just inactive.
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetJsonAsync($"{Route}Get-Bank-Statement-By-Id/{id}")).Status);
    }

    [Fact]
    public async Task Answers_not_found_or_false_for_an_unknown_line()
    {
        var client = await api.SignInAsync();
        // For an unknown id, update and delete answer false in the body, whereas get and disable
        // answer 404.
        Assert.False((await UpdateAsync(client, 999)).Body.GetBoolean());
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetJsonAsync($"{Route}Get-Bank-Statement-By-Id/999")).Status);
        Assert.Equal(HttpStatusCode.NotFound, (await client.PostJsonAsync($"{Route}Disable/999")).Status);
        Assert.False((await client.SendJsonAsync(HttpMethod.Delete, $"{Route}Delete-Bank-Statement/999")).Body.GetBoolean());
    }
}
