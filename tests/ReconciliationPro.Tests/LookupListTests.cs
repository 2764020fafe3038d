/*
 * Seeds two rows into each of four lookup tables once. For each table it then checks that the
 * Utilities list endpoint answers both rows, and that skip 1, take 1 returns the row with the
 * larger key.
 */
using System.Net;
using Domain.External.Dtos.Bank;
using Domain.External.Dtos.Currency;

namespace ReconciliationPro.Tests;

public class LookupListTests(ApiFactory api) : IClassFixture<ApiFactory>, IAsyncLifetime
{
    /// <summary>
    /// The flag is static so seeding runs only once, even though InitializeAsync runs before each
    /// of the four theory cases.
    /// </summary>
    private static bool _seeded;

    public async Task InitializeAsync()
    {
        if (_seeded) return;
        _seeded = true;
        // Each pair is seeded in descending key order, so a list that came back in insertion order
        // would fail the paging check.
        await api.SeedAsync(
            new BankListDto { BankCode = "058", BankName = "Guaranty Trust Bank" },
            new BankListDto { BankCode = "011", BankName = "First Bank" },
            new BankTypeListDto { Code = "MFB", Name = "Microfinance" },
            new BankTypeListDto { Code = "COM", Name = "Commercial" },
            new ElementCategoryListDto { ElementCategoryID = 20, ElementCategoryName = "Charges" },
            new ElementCategoryListDto { ElementCategoryID = 10, ElementCategoryName = "Fees" },
            new CurrencyDto { CurrencyId = 2, CurrencyCode = "USD", CurrencyName = "US Dollar" },
            new CurrencyDto { CurrencyId = 1, CurrencyCode = "NGN", CurrencyName = "Naira" });
    }

    public Task DisposeAsync() => Task.CompletedTask;

    [Theory]
    [InlineData("get-bank-list", "bankName", "First Bank", "Guaranty Trust Bank")]
    [InlineData("get-bank-Type-list", "name", "Commercial", "Microfinance")]
    [InlineData("get-bank-Element-list", "elementCategoryName", "Fees", "Charges")]
    [InlineData("get-currency-list", "currencyName", "Naira", "US Dollar")]
    public async Task Answers_the_table_rows_and_pages_them_by_key(string list, string name, string firstByKey, string secondByKey)
    {
        var client = await api.SignInAsync();

        var (status, whole) = await client.PostJsonAsync("Utilities/" + list);
        Assert.Equal(HttpStatusCode.OK, status);
        // Both sides are ordered before comparing, so the whole-list check ignores row order and
        // only the paged check depends on key order.
        Assert.Equal(new[] { firstByKey, secondByKey }.Order(), whole.GetProperty("data").EnumerateArray().Select(r => r.GetProperty(name).GetString()).Order());

        var (_, page) = await client.PostJsonAsync("Utilities/" + list, new { loadOptions = new { skip = 1, take = 1, requireTotalCount = true } });
        Assert.Equal(2, page.GetProperty("totalCount").GetInt32());
        // For example, in the bank list the keys 011 and 058 put First Bank first, so skip 1
        // leaves Guaranty Trust Bank.
        Assert.Equal(secondByKey, Assert.Single(page.GetProperty("data").EnumerateArray()).GetProperty(name).GetString());
    }
}
