/*
 * Request shapes for statement lines; the update adds the line id and its active flag to the
 * create fields.
 */
namespace Domain.External.Dtos.BankStatements;

public class CreateBankStatementDto
{
    public long AccountId { get; set; }
    public DateTime TransactionDate { get; set; }
    public string Description { get; set; }
    public decimal Amount { get; set; }
}

public class UpdateBankStatementDto : CreateBankStatementDto
{
    public long BSId { get; set; }
    public bool IsActive { get; set; }
}
