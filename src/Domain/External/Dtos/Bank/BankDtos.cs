/*
 * Reference-list rows that the database context also maps straight to the Bank, BankType and
 * ElementCategory tables.
 */
namespace Domain.External.Dtos.Bank;

public class BankListDto
{
    public string BankCode { get; set; }
    public string BankName { get; set; }
}

public class BankTypeListDto
{
    public string Code { get; set; }
    public string Name { get; set; }
}

public class ElementCategoryListDto
{
    public long ElementCategoryID { get; set; }
    public string ElementCategoryName { get; set; }
}
