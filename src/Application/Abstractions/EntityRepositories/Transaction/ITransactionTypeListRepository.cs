/*
 * Reads the list of transaction types as TranactionTypeDto rows with code and name.
 */
using Domain.External.Dtos.Transaction;

namespace Application.Abstractions.EntityRepositories.Transaction;

public interface ITransactionTypeListRepository
{
    Task<IReadOnlyList<TranactionTypeDto>> GetTransactionTypeListAsync(CancellationToken cancellationToken = default);
}
