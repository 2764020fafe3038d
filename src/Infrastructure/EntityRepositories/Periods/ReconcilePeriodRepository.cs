using Application.Abstractions.EntityRepositories.Periods;
using Domain.Application.Entities.Reconciliation;
using Infrastructure.Database;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.EntityRepositories.Periods
{
    public class ReconcilePeriodRepository : IReconcilePeriodRepository
    {
        private readonly ApplicationDbContext _context;

        public ReconcilePeriodRepository(ApplicationDbContext context) => _context = context;

        public async Task<ReconcilePeriod> CreateAsync(ReconcilePeriod period)
        {
            _context.ReconcilePeriods.Add(period);
            await _context.SaveChangesAsync();
            return period;
        }

        public async Task<IReadOnlyList<ReconcilePeriod>> GetAllAsync() =>
            await _context.ReconcilePeriods.AsNoTracking().ToListAsync();

        public async Task<ReconcilePeriod> GetByIdAsync(long periodId) =>
            await _context.ReconcilePeriods.FindAsync(periodId);

        public Task<bool> DisableAsync(long periodId) => ChangeAsync(periodId, period => period.IsActive = false);

        public Task<bool> PeriodCloseAsync(long periodId) => ChangeAsync(periodId, period => period.PeriodClosed = true);

        private async Task<bool> ChangeAsync(long periodId, Action<ReconcilePeriod> change)
        {
            var period = await _context.ReconcilePeriods.FindAsync(periodId);
            if (period is null) return false;
            change(period);
            await _context.SaveChangesAsync();
            return true;
        }
    }
}
