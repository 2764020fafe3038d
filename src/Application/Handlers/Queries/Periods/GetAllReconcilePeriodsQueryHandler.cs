/*
 * Returns every reconcile period from the repository as new ReconcilePeriod objects wrapped in a
 * successful Response. Each item has the eleven listed fields copied one by one, and ToList
 * materializes the sequence before it is wrapped.
 */
using Application.Abstractions.EntityRepositories.Periods;
using Application.Helper;
using Domain.Application.Entities.Reconciliation;
using MediatR;

namespace Application.Handlers.Queries.Periods
{
    public class GetAllReconcilePeriodsQueryHandler : IRequestHandler<GetAllReconcilePeriodsQuery, Response<IReadOnlyList<ReconcilePeriod>>>
    {
        private readonly IReconcilePeriodRepository _repository;

        public GetAllReconcilePeriodsQueryHandler(IReconcilePeriodRepository repository)
        {
            _repository = repository;
        }

        public async Task<Response<IReadOnlyList<ReconcilePeriod>>> Handle(GetAllReconcilePeriodsQuery request, CancellationToken cancellationToken)
        {
            // A repository that returns no periods yields an empty list that is still flagged
            // success: true. Any ReconcilePeriod member not named in the initializer keeps its
            // default value in the copies.
            return new Response<IReadOnlyList<ReconcilePeriod>>(
                (await _repository.GetAllAsync())
                .Select(x=> new ReconcilePeriod{ 
                    PeriodId = x.PeriodId,
                    PeriodName= x.PeriodName,
                    AccountId= x.AccountId,
                    StartDate= x.StartDate,
                    EndDate= x.EndDate,
                    OpeningBalance= x.OpeningBalance,
                    CreatedBy= x.CreatedBy,
                    CreatedAt= x.CreatedAt,
                    IsActive= x.IsActive,
                    ClosingBalance= x.ClosingBalance,
                    PeriodClosed= x.PeriodClosed
                }).ToList(), success: true, message: "Reconcile periods retrieved successfully");
        }
    }
}
