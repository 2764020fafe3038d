/*
 * Request and response shapes for reconciliation periods; the response adds the new id and
 * creator.
 */
namespace Domain.External.Dtos.Periods;

public class CreateReconcilePeriodDto
{
    public string PeriodName { get; set; }
    public long AccountId { get; set; }
    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }
    public decimal OpeningBalance { get; set; }
    public decimal ClosingBalance { get; set; }
    public bool IsActive { get; set; }
}

/// <summary>
/// Inherits all create fields, so the reply echoes the request plus PeriodId and CreatedBy.
/// </summary>
public class CreateReconcilePeriodResponseDto : CreateReconcilePeriodDto
{
    public long PeriodId { get; set; }
    public string CreatedBy { get; set; }
}
