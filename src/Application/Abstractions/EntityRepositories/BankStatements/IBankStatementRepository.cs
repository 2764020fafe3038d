/*
 * Manages bank statement lines, keyed by a long id, and reports success of updates and removals as
 * booleans.
 */
using Domain.Application.Entities.Banking;

namespace Application.Abstractions.EntityRepositories.BankStatements;

public interface IBankStatementRepository
{
    Task<BankStatement> CreateAsync(BankStatement statement);
    Task<bool> UpdateAsync(BankStatement statement);
    Task<IReadOnlyList<BankStatement>> GetAllAsync();
    Task<BankStatement> GetByIdAsync(long id);
    Task<bool> DisableAsync(long id);
    Task<bool> DeleteAsync(long id);
}
