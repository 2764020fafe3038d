using System.Globalization;
using System.Net.Http.Json;
using Application.Abstractions.Services;
using Application.Helper;
using Application.Models;

namespace Infrastructure.Services;

/// <summary>
/// Asks the collection service for the collections of a bank within a date range.
/// </summary>
public sealed class PaymentCollectionService(HttpClient httpClient) : IPaymentCollectionService
{
    public async Task<Response<List<PullResponseDto>>> PullCollectonReportAsync(string bankCode, DateTime startDate, DateTime endDate)
    {
        var url = $"/api/v1/Collections/pull-collection-report?bankCode={Uri.EscapeDataString(bankCode ?? "")}" +
                  $"&startDate={startDate.ToString("O", CultureInfo.InvariantCulture)}&endDate={endDate.ToString("O", CultureInfo.InvariantCulture)}";
        var collections = await httpClient.GetFromJsonAsync<List<PullResponseDto>>(url);
        return new Response<List<PullResponseDto>>(collections, true, "Collections retrieved successfully");
    }
}
