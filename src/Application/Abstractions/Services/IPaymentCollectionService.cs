/*
 * Pulls the collection report for a bank code over a date range.
 */
using Application.Helper;
using Application.Models;

namespace Application.Abstractions.Services;

public interface IPaymentCollectionService
{
    Task<Response<List<PullResponseDto>>> PullCollectonReportAsync(string bankCode, DateTime startDate, DateTime endDate);
}
