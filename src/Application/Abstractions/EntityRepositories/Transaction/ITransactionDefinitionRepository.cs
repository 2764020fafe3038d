using Domain.Application.Entities.Reconciliation;

namespace Application.Abstractions.EntityRepositories.Transaction;

public interface ITransactionDefinitionRepository
{
    Task<TransactionDefinition> CreateAsync(TransactionDefinition definition);
    Task<IReadOnlyList<TransactionDefinition>> GetAllAsync();
    Task<TransactionDefinition> GetByIdAsync(int id);

    /// <summary>
    /// Answers the stored definition, or null when no definition has its TransID.
    /// </summary>
    Task<TransactionDefinition> UpdateAsync(TransactionDefinition definition);
}
