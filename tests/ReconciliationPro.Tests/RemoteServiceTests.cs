using System.Net;

namespace ReconciliationPro.Tests;

/// <summary>
/// Against the running stand-ins of stubs/RemoteServices and their data files.
/// </summary>
public class RemoteServiceTests(ApiFactory api) : IClassFixture<ApiFactory>
{
    private const string Report = "PullCollectionReport/Pull-Collection-Reports";

    [Fact]
    public async Task Answers_the_states_of_the_payer_registration_service_shaped_by_load_options()
    {
        var client = await api.SignInAsync();
        // The sort option travels as URL-escaped JSON: StateName descending with take 2, while
        // totalCount still counts all five states.
        var (status, page) = await client.GetJsonAsync("Utilities/get-state-list?take=2&requireTotalCount=true&sort="
            + Uri.EscapeDataString("[{\"selector\":\"StateName\",\"desc\":true}]"));

        Assert.Equal(HttpStatusCode.OK, status);
        Assert.Equal(5, page.GetProperty("totalCount").GetInt32());
        Assert.Equal(["Rivers", "Lagos"], page.GetProperty("data").EnumerateArray().Select(s => s.GetProperty("stateName").GetString()));
    }

    [Fact]
    public async Task Answers_the_collections_of_a_bank_within_the_range()
    {
        var client = await api.SignInAsync();
        var range = new { bankCode = "058", startDate = "2026-11-01", endDate = "2026-11-30" };

        var (status, whole) = await client.PostJsonAsync(Report, range);
        Assert.Equal(HttpStatusCode.OK, status);
        // The references are sorted before comparing, so the whole-report check ignores row order.
        Assert.Equal(["PC-0001", "PC-0002"], whole.GetProperty("data").EnumerateArray().Select(c => c.GetProperty("reference").GetString()).Order());

        var (_, page) = await client.PostJsonAsync(Report, new { range.bankCode, range.startDate, range.endDate, loadOptions = new { take = 1 } });
        // Take 1 with no sort leaves the first matching row, which the test expects to be Adamu
        // Farms.
        Assert.Equal("Adamu Farms", Assert.Single(page.GetProperty("data").EnumerateArray()).GetProperty("payerName").GetString());
    }

    [Fact]
    public async Task Answers_an_empty_report_for_a_bank_without_collections()
    {
        var client = await api.SignInAsync();
        var (status, report) = await client.PostJsonAsync(Report, new { bankCode = "999", startDate = "2026-11-01", endDate = "2026-11-30" });

        Assert.Equal(HttpStatusCode.OK, status);
        // An unmatched bank gives 200 with an empty data array, not 404.
        Assert.Equal(0, report.GetProperty("data").GetArrayLength());
    }
}
