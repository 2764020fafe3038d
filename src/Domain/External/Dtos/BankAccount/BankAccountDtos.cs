/*
 * Request and response shapes for bank accounts; update reuses the create fields and adds the id.
 */
namespace Domain.External.Dtos.BankAccount;

public class CreateBankAccountDto
{
    public string AccountNumber { get; set; }
    public string AccountHolderName { get; set; }
    public string MerchantCode { get; set; }
    public int? CurrencyID { get; set; }
    public string Code { get; set; }
    public string BankCode { get; set; }
    public bool IsActive { get; set; }
}

/// <summary>
/// Returns only identifying and status fields, not the currency, merchant code or creation time.
/// </summary>
public class CreateBankAccountResponseDto
{
    public long AccountId { get; set; }
    public string AccountNumber { get; set; }
    public string AccountHolderName { get; set; }
    public string BankCode { get; set; }
    public string CreatedBy { get; set; }
    public bool IsActive { get; set; }
}

/// <summary>
/// Inherits every create field, so an update carries the full account state plus AccountId.
/// </summary>
public class UpdateBankAccountDto : CreateBankAccountDto
{
    public long AccountId { get; set; }
}
