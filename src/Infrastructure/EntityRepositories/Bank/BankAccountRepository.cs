/*
 * Stores and reads bank accounts through the shared ApplicationDbContext, saving immediately on
 * create and update.
 */
using Application.Abstractions.EntityRepositories.Bank;
using Domain.Application.Entities.Banking;
using Infrastructure.Database;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.EntityRepositories.Bank
{
    public class BankAccountRepository : IBankAccountRepository
    {
        private readonly ApplicationDbContext _context;

        public BankAccountRepository(ApplicationDbContext context) => _context = context;

        public async Task<BankAccount> CreateAsync(BankAccount account)
        {
            // Saving right after Add writes the row and fills in the generated AccountId on the
            // same instance, which is then returned.
            _context.BankAccounts.Add(account);
            await _context.SaveChangesAsync();
            return account;
        }

        /// <summary>
        /// Read without tracking, so edits to the returned list are never saved.
        /// </summary>
        public async Task<IReadOnlyList<BankAccount>> GetAllAsync() =>
            await _context.BankAccounts.AsNoTracking().ToListAsync();

        /// <summary>
        /// FindAsync answers an already tracked entity without querying, and null when none has the
        /// id.
        /// </summary>
        public async Task<BankAccount> GetByIdAsync(long accountId) =>
            await _context.BankAccounts.FindAsync(accountId);

        public async Task UpdateAsync(BankAccount account)
        {
            // When no account has the id the method returns without saving or reporting anything.
            var stored = await _context.BankAccounts.FindAsync(account.AccountId);
            if (stored is null) return;
            // Every property, CreatedBy and CreatedAt included, is copied from the argument, so a
            // caller must pass the full account state.
            _context.Entry(stored).CurrentValues.SetValues(account);
            await _context.SaveChangesAsync();
        }
    }
}
