/*
 * Defines a transaction by description, type code and element category, keyed on TransID.
 */
namespace Domain.Application.Entities.Reconciliation;

public class TransactionDefinition
{
    public int TransID { get; set; }
    public string Description { get; set; }
    /// <summary>
    /// Holds the same kind of value that keys TransactionType.
    /// </summary>
    public string TypeCode { get; set; }
    public long ElementCategoryID { get; set; }
    public string CreatedBy { get; set; }
    public DateTime CreatedAt { get; set; }
    public bool IsActive { get; set; }
}
