using Application.Abstractions.EntityRepositories.Transaction;
using Domain.Application.Entities.Reconciliation;
using Infrastructure.Database;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.EntityRepositories.Transaction
{
    public class TransactionDefinitionRepository : ITransactionDefinitionRepository
    {
        private readonly ApplicationDbContext _context;

        public TransactionDefinitionRepository(ApplicationDbContext context) => _context = context;

        public async Task<TransactionDefinition> CreateAsync(TransactionDefinition definition)
        {
            _context.TransactionDefinitions.Add(definition);
            await _context.SaveChangesAsync();
            return definition;
        }

        public async Task<IReadOnlyList<TransactionDefinition>> GetAllAsync() =>
            await _context.TransactionDefinitions.AsNoTracking().ToListAsync();

        public async Task<TransactionDefinition> GetByIdAsync(int id) =>
            await _context.TransactionDefinitions.FindAsync(id);

        public async Task<TransactionDefinition> UpdateAsync(TransactionDefinition definition)
        {
            var stored = await _context.TransactionDefinitions.FindAsync(definition.TransID);
            if (stored is null) return null;
            _context.Entry(stored).CurrentValues.SetValues(definition);
            await _context.SaveChangesAsync();
            return stored;
        }
    }
}
