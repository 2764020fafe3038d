/*
 * Closes a reconcile period by forwarding the command's PeriodId to the repository's
 * PeriodCloseAsync and returning its boolean result task directly to the MediatR caller.
 */
using Application.Abstractions.EntityRepositories.Periods;
using MediatR;

namespace Application.Handlers.Queries.Periods
{
    public class PeriodCloseCommandHandler : IRequestHandler<PeriodCloseCommand, bool>
    {
        private readonly IReconcilePeriodRepository _repository;

        public PeriodCloseCommandHandler(IReconcilePeriodRepository repository)
        {
            _repository = repository;
        }

        public Task<bool> Handle(PeriodCloseCommand request, CancellationToken cancellationToken)
            => _repository.PeriodCloseAsync(request.PeriodId);
    }
}
