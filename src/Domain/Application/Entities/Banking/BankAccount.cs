/*
 * Describes a bank account; the database context keys it on AccountId and maps it to the
 * BankAccount table.
 */
namespace Domain.Application.Entities.Banking;

public class BankAccount
{
    public long AccountId { get; set; }
    public string AccountNumber { get; set; }
    public string AccountHolderName { get; set; }
    public string MerchantCode { get; set; }
    public int? CurrencyID { get; set; }
    public string Code { get; set; }
    public string BankCode { get; set; }
    /// <summary>
    /// The creating user's Guid, held as a string.
    /// </summary>
    public string CreatedBy { get; set; }
    public DateTime CreatedAt { get; set; }
    public bool IsActive { get; set; }
}
