/*
 * Creates, lists and reads reconciliation periods, and disables or closes a period by its id.
 */
using Domain.Application.Entities.Reconciliation;

namespace Application.Abstractions.EntityRepositories.Periods;

public interface IReconcilePeriodRepository
{
    Task<ReconcilePeriod> CreateAsync(ReconcilePeriod period);
    Task<IReadOnlyList<ReconcilePeriod>> GetAllAsync();
    Task<ReconcilePeriod> GetByIdAsync(long periodId);
    Task<bool> DisableAsync(long periodId);
    Task<bool> PeriodCloseAsync(long periodId);
}
