/*
 * Handles the disable command for a reconcile period by passing its PeriodId to the repository and
 * returning the repository's boolean task directly, without awaiting it here.
 */
using Application.Abstractions.EntityRepositories.Periods;
using MediatR;

namespace Application.Handlers.Queries.Periods
{
    public class DisableReconcilePeriodCommandHandler : IRequestHandler<DisableReconcilePeriodCommand, bool>
    {
        private readonly IReconcilePeriodRepository _repository;

        public DisableReconcilePeriodCommandHandler(IReconcilePeriodRepository repository)
        {
            _repository = repository;
        }

        public Task<bool> Handle(DisableReconcilePeriodCommand request, CancellationToken cancellationToken)
            => _repository.DisableAsync(request.PeriodId);
    }
}
