/*
 * Transaction definition shapes built by inheritance: create fields, then update adds TransID,
 * then the full DTO adds audit fields.
 */
namespace Domain.External.Dtos.Transaction;

public class CreateTransactionDefinitionDto
{
    public string Description { get; set; }
    public string TypeCode { get; set; }
    public long ElementCategoryID { get; set; }
    public bool IsActive { get; set; }
}

public class UpdateTransactionDefinitionDto : CreateTransactionDefinitionDto
{
    public int TransID { get; set; }
}

/// <summary>
/// Holds every TransactionDefinition entity field, reached through the two base classes.
/// </summary>
public class TransactionDefinitionDto : UpdateTransactionDefinitionDto
{
    public string CreatedBy { get; set; }
    public DateTime CreatedAt { get; set; }
}

/// <summary>
/// Mirrors the TransactionType entity's code and name.
/// </summary>
public class TranactionTypeDto
{
    public string TypeCode { get; set; }
    public string TypeName { get; set; }
}
