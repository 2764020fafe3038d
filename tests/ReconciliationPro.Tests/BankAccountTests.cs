/*
 * Drives the bank-account endpoints end to end through one shared ApiFactory. Each test signs in,
 * creates accounts through Create-Bank-Account, and reads them back by id or through the grid
 * list. The tests check stored fields, the creator stamp, paging and not-found answers.
 */
using System.Net;

namespace ReconciliationPro.Tests;

public class BankAccountTests(ApiFactory api) : IClassFixture<ApiFactory>
{
    private const string Route = "BankAccount/";

    /// <summary>
    /// Request body for both create and update: accountId stays 0 on create and is the existing id
    /// on update.
    /// </summary>
    private static object Account(string holder, long accountId = 0) => new
    {
        accountId, accountNumber = "0123456789", accountHolderName = holder, merchantCode = "M01",
        currencyID = 1, code = "C1", bankCode = "058", isActive = true
    };

    private static async Task<long> CreateAsync(HttpClient client, string holder)
    {
        var (status, body) = await client.PostJsonAsync(Route + "Create-Bank-Account", Account(holder));
        Assert.Equal(HttpStatusCode.OK, status);
        // The create answer wraps the saved account in data, so its id sits at data.accountId.
        return body.GetProperty("data").GetProperty("accountId").GetInt64();
    }

    [Fact]
    public async Task Creates_an_account_stamped_with_the_caller()
    {
        var userId = Guid.NewGuid().ToString();
        var client = await api.SignInAsync(userId);
        var id = await CreateAsync(client, "Acme Ltd");

        var (status, account) = await client.GetJsonAsync($"{Route}Get-Bank-Account-By-Id/{id}");
        Assert.Equal(HttpStatusCode.OK, status);
        Assert.Equal("Acme Ltd", account.GetProperty("accountHolderName").GetString());
        // createdBy must equal the user id that the caller's token was issued for.
        Assert.Equal(userId, account.GetProperty("createdBy").GetString());
    }

    [Fact]
    public async Task Lists_every_account_and_pages_with_load_options()
    {
        var client = await api.SignInAsync();
        var first = await CreateAsync(client, "First");
        await CreateAsync(client, "Second");

        var (_, whole) = await client.PostJsonAsync(Route + "Get-All-Bank-Accounts");
        var count = whole.GetProperty("data").GetArrayLength();
        // The check is at least two, not exactly two, because the other tests of this class write
        // to the same database and run in no fixed order.
        Assert.True(count >= 2);

        var (_, page) = await client.PostJsonAsync(Route + "Get-All-Bank-Accounts", new { loadOptions = new { take = 1, requireTotalCount = true } });
        Assert.Equal(count, page.GetProperty("totalCount").GetInt32());
        // With take 1 and no sort, the test expects rows in id order, so the one row must have an
        // id no greater than first. For example, if earlier tests left ids 1 to 3 and first is 4,
        // any of 1 to 4 passes.
        Assert.True(Assert.Single(page.GetProperty("data").EnumerateArray()).GetProperty("accountId").GetInt64() <= first);
    }

    [Fact]
    public async Task Updates_the_stored_account()
    {
        var client = await api.SignInAsync();
        var id = await CreateAsync(client, "Before");

        var (status, answer) = await client.PostJsonAsync(Route + "Update-Bank-Account", Account("After", id));
        Assert.Equal(HttpStatusCode.OK, status);
        Assert.Equal("After", answer.GetProperty("data").GetProperty("accountHolderName").GetString());

        var (_, account) = await client.GetJsonAsync($"{Route}Get-Bank-Account-By-Id/{id}");
        Assert.Equal("After", account.GetProperty("accountHolderName").GetString());
    }

    [Fact]
    public async Task Answers_not_found_for_an_unknown_account()
    {
        var client = await api.SignInAsync();
        // 999 is assumed to lie beyond the few accounts these tests create.
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetJsonAsync($"{Route}Get-Bank-Account-By-Id/999")).Status);
    }
}
