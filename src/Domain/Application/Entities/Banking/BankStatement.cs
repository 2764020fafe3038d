namespace Domain.Application.Entities.Banking;

/// <summary>
/// One line of a bank account's statement.
/// </summary>
public class BankStatement
{
    public long BSId { get; set; }
    public long AccountId { get; set; }
    public DateTime TransactionDate { get; set; }
    public string Description { get; set; }
    public decimal Amount { get; set; }
    public bool IsActive { get; set; }
}
