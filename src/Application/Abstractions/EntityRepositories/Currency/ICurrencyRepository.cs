/*
 * Reads the list of currencies as CurrencyDto rows.
 */
using Domain.External.Dtos.Currency;

namespace Application.Abstractions.EntityRepositories.Currency;

public interface ICurrencyRepository
{
    Task<IReadOnlyList<CurrencyDto>> GetCurrenciesAsync(CancellationToken cancellationToken = default);
}
