/*
 * Checks the transaction type list endpoint. Three types are seeded straight into storage, read
 * back whole, then read as one sorted page, and a call without a token must be refused.
 */
using System.Net;
using Domain.Application.Entities.Reconciliation;

namespace ReconciliationPro.Tests;

public class TransactionTypeListTests(ApiFactory api) : IClassFixture<ApiFactory>
{
    private const string Url = "Utilities/get-Transaction-Type-list";

    [Fact]
    public async Task Lists_every_row_and_pages_with_load_options()
    {
        await api.SeedAsync(new TransactionType { TypeCode = "CR", TypeName = "Credit" },
            new TransactionType { TypeCode = "DR", TypeName = "Debit" },
            new TransactionType { TypeCode = "RV", TypeName = "Reversal" });
        var client = await api.SignInAsync();

        var (status, body) = await client.PostJsonAsync(Url);
        Assert.Equal(HttpStatusCode.OK, status);
        // Order() makes the check independent of the order in which rows come back.
        Assert.Equal(["CR", "DR", "RV"], body.GetProperty("data").EnumerateArray().Select(r => r.GetProperty("typeCode").GetString()).Order());

        (status, body) = await client.PostJsonAsync(Url, new
        {
            loadOptions = new { skip = 1, take = 1, requireTotalCount = true, sort = new[] { new { selector = "TypeName", desc = true } } }
        });
        Assert.Equal(HttpStatusCode.OK, status);
        // totalCount reports all three rows even though only one is returned.
        Assert.Equal(3, body.GetProperty("totalCount").GetInt32());
        // Sorting by TypeName descending gives Reversal, Debit, Credit; skip 1 and take 1 leave
        // only Debit.
        Assert.Equal("Debit", Assert.Single(body.GetProperty("data").EnumerateArray()).GetProperty("typeName").GetString());
    }

    [Fact]
    public async Task Refuses_a_call_without_token()
    {
        // A client made without signing in carries no token.
        var (status, _) = await api.CreateClient().PostJsonAsync(Url);
        Assert.Equal(HttpStatusCode.Unauthorized, status);
    }
}
