namespace Application.Models;

/// <summary>
/// One collection of the pull-collection report.
/// </summary>
public class PullResponseDto
{
    public string PayerName { get; set; }
    public string BankCode { get; set; }
    public decimal Amount { get; set; }
    public DateTime PaymentDate { get; set; }
    public string Reference { get; set; }
}
