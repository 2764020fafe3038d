/*
 * A currency row, also mapped as the Currency table.
 */
namespace Domain.External.Dtos.Currency;

public class CurrencyDto
{
    public int CurrencyId { get; set; }
    public string CurrencyCode { get; set; }
    public string CurrencyName { get; set; }
}
