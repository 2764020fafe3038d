/*
 * Covers the reconcile-period endpoints end to end. Periods are created for a fixed account and
 * month, then read back by id to check the creator stamp and open state, listed and paged with a
 * sort, disabled and closed. Disable answers a boolean body, while get and close answer 404 for an
 * unknown id.
 */
using System.Net;

namespace ReconciliationPro.Tests;

public class ReconcilePeriodTests(ApiFactory api) : IClassFixture<ApiFactory>
{
    private const string Route = "ReconcilePeriod/";

    private static async Task<long> CreateAsync(HttpClient client, string name)
    {
        var (status, body) = await client.PostJsonAsync(Route + "Create-Reconcile-Period", new
        {
            periodName = name, accountId = 7, startDate = "2026-11-01", endDate = "2026-11-30",
            openingBalance = 100.5, closingBalance = 250, isActive = true
        });
        Assert.Equal(HttpStatusCode.OK, status);
        // The create answer nests the period twice, at data.data.
        return body.GetProperty("data").GetProperty("data").GetProperty("periodId").GetInt64();
    }

    [Fact]
    public async Task Creates_an_open_period_stamped_with_the_caller()
    {
        var userId = Guid.NewGuid().ToString();
        var client = await api.SignInAsync(userId);
        var id = await CreateAsync(client, "November");

        var (status, period) = await client.GetJsonAsync($"{Route}Get-Reconcile-Period-By-Id/{id}");
        Assert.Equal(HttpStatusCode.OK, status);
        Assert.Equal("November", period.GetProperty("periodName").GetString());
        Assert.Equal(userId, period.GetProperty("createdBy").GetString());
        // A new period starts open even though periodClosed is not sent in the create body.
        Assert.False(period.GetProperty("periodClosed").GetBoolean());
    }

    [Fact]
    public async Task Lists_every_period_and_pages_with_load_options()
    {
        var client = await api.SignInAsync();
        await CreateAsync(client, "A-period");
        var last = await CreateAsync(client, "Z-period");

        var (_, whole) = await client.PostJsonAsync(Route + "Get-All-Reconcile-Period");
        var count = whole.GetProperty("data").GetArrayLength();
        // The check is at least two because other tests of this class add periods to the same
        // database.
        Assert.True(count >= 2);

        // Sorting by PeriodName descending with take 1 must put Z-period first. Every other name
        // this class creates (November, December, A-period) sorts below it.
        var (status, page) = await client.PostJsonAsync(Route + "Get-All-Reconcile-Period", new
        {
            loadOptions = new { take = 1, requireTotalCount = true, sort = new[] { new { selector = "PeriodName", desc = true } } }
        });
        Assert.Equal(HttpStatusCode.OK, status);
        Assert.Equal(count, page.GetProperty("totalCount").GetInt32());
        Assert.Equal(last, Assert.Single(page.GetProperty("data").EnumerateArray()).GetProperty("periodId").GetInt64());
    }

    [Fact]
    public async Task Disables_and_closes_a_period()
    {
        var client = await api.SignInAsync();
        var id = await CreateAsync(client, "December");

        var (_, disabled) = await client.PostJsonAsync($"{Route}Disable/{id}");
        Assert.True(disabled.GetBoolean());
        // Close is called after disable and must still answer 200, so a disabled period can still
        // be closed.
        var (closeStatus, _) = await client.PostJsonAsync($"{Route}reconcile-periods-close/{id}");
        Assert.Equal(HttpStatusCode.OK, closeStatus);

        var (_, period) = await client.GetJsonAsync($"{Route}Get-Reconcile-Period-By-Id/{id}");
        Assert.False(period.GetProperty("isActive").GetBoolean());
        Assert.True(period.GetProperty("periodClosed").GetBoolean());
    }

    [Fact]
    public async Task Answers_not_found_for_an_unknown_period()
    {
        var client = await api.SignInAsync();
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetJsonAsync($"{Route}Get-Reconcile-Period-By-Id/999")).Status);
        // Disable reports an unknown id as false in the body, not as 404.
        Assert.False((await client.PostJsonAsync($"{Route}Disable/999")).Body.GetBoolean());
        Assert.Equal(HttpStatusCode.NotFound, (await client.PostJsonAsync($"{Route}reconcile-periods-close/999")).Status);
    }
}
