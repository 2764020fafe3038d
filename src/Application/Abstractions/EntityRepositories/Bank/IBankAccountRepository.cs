/*
 * Creates, lists, reads and updates bank accounts, keyed by a long AccountId.
 */
using Domain.Application.Entities.Banking;

namespace Application.Abstractions.EntityRepositories.Bank;

public interface IBankAccountRepository
{
    Task<BankAccount> CreateAsync(BankAccount account);
    Task<IReadOnlyList<BankAccount>> GetAllAsync();
    Task<BankAccount> GetByIdAsync(long accountId);
    Task UpdateAsync(BankAccount account);
}
