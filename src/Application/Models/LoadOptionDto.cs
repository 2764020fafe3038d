/*
 * Carries grid load options, and for collection pulls a bank code and date range.
 */
using SharedKernel.Helpers;

namespace Application.Models;

public class LoadOptionDto
{
    public DataSourceLoadOptions loadOptions { get; set; }
}

public class PullCollectionLoadOptionDto : LoadOptionDto
{
    public string BankCode { get; set; }
    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }
}
