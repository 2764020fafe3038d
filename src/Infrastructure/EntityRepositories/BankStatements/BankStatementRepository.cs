using Application.Abstractions.EntityRepositories.BankStatements;
using Domain.Application.Entities.Banking;
using Infrastructure.Database;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.EntityRepositories.BankStatements
{
    public class BankStatementRepository : IBankStatementRepository
    {
        private readonly ApplicationDbContext _context;

        public BankStatementRepository(ApplicationDbContext context) => _context = context;

        public async Task<BankStatement> CreateAsync(BankStatement statement)
        {
            _context.BankStatements.Add(statement);
            await _context.SaveChangesAsync();
            return statement;
        }

        public async Task<bool> UpdateAsync(BankStatement statement)
        {
            var stored = await _context.BankStatements.FindAsync(statement.BSId);
            if (stored is null) return false;
            _context.Entry(stored).CurrentValues.SetValues(statement);
            await _context.SaveChangesAsync();
            return true;
        }

        public async Task<IReadOnlyList<BankStatement>> GetAllAsync() =>
            await _context.BankStatements.AsNoTracking().ToListAsync();

        public async Task<BankStatement> GetByIdAsync(long id) =>
            await _context.BankStatements.FindAsync(id);

        public async Task<bool> DisableAsync(long id)
        {
            var stored = await _context.BankStatements.FindAsync(id);
            if (stored is null) return false;
            stored.IsActive = false;
            await _context.SaveChangesAsync();
            return true;
        }

        public async Task<bool> DeleteAsync(long id)
        {
            var stored = await _context.BankStatements.FindAsync(id);
            if (stored is null) return false;
            _context.BankStatements.Remove(stored);
            await _context.SaveChangesAsync();
            return true;
        }
    }
}
