/*
 * Looks up one reconcile period by the query's PeriodId and hands back the repository's task
 * unchanged, so whatever the repository returns for an unknown id reaches the caller as it is.
 */
using Application.Abstractions.EntityRepositories.Periods;
using Domain.Application.Entities.Reconciliation;
using MediatR;

namespace Application.Handlers.Queries.Periods
{
    public class GetReconcilePeriodByIdQueryHandler : IRequestHandler<GetReconcilePeriodByIdQuery, ReconcilePeriod>
    {
        private readonly IReconcilePeriodRepository _repository;

        public GetReconcilePeriodByIdQueryHandler(IReconcilePeriodRepository repository)
        {
            _repository = repository;
        }

        public Task<ReconcilePeriod> Handle(GetReconcilePeriodByIdQuery request, CancellationToken cancellationToken)
            => _repository.GetByIdAsync(request.PeriodId);
    }
}
