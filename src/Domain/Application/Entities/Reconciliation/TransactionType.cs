/*
 * A transaction type's code and name, keyed on TypeCode.
 */
namespace Domain.Application.Entities.Reconciliation;

public class TransactionType
{
    public string TypeCode { get; set; }
    public string TypeName { get; set; }
}
