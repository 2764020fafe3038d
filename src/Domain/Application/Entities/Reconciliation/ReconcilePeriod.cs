/*
 * Describes a reconciliation period for an account with opening and closing balances.
 */
namespace Domain.Application.Entities.Reconciliation;

public class ReconcilePeriod
{
    public long PeriodId { get; set; }
    public string PeriodName { get; set; }
    /// <summary>
    /// Nullable here, although the create DTO always carries an AccountId.
    /// </summary>
    public long? AccountId { get; set; }
    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }
    public decimal OpeningBalance { get; set; }
    public decimal ClosingBalance { get; set; }
    public string CreatedBy { get; set; }
    public DateTime CreatedAt { get; set; }
    public bool IsActive { get; set; }
    /// <summary>
    /// Kept apart from IsActive, matching the repository's separate close and disable operations.
    /// </summary>
    public bool PeriodClosed { get; set; }
}
