using System;
using System.Threading.Tasks;
using Application.Abstractions.Authentication.Custom;
using Application.Abstractions.EntityRepositories.Periods;
using Domain.Application.Entities.Reconciliation;
using Domain.External.Dtos.Periods;
using MediatR;
using SharedKernel;

namespace Application.Handlers.Commands.Periods
{
    /// <summary>
    /// Opens a reconciliation period for an account and stamps it with the caller's user id. There
    /// is no error result type here, so exceptions propagate to the caller.
    /// </summary>
    public class CreateReconcilePeriodCommandHandler
: IRequestHandler<CreateReconcilePeriodCommand, MessageClass<CreateReconcilePeriodResponseDto>>
    {
        private readonly IReconcilePeriodRepository _repository;
        private readonly IUserContext _currentUser;

        public CreateReconcilePeriodCommandHandler(
            IReconcilePeriodRepository repository,
            IUserContext currentUser)
        {
            _repository = repository;
            _currentUser = currentUser;
        }

        public async Task<MessageClass<CreateReconcilePeriodResponseDto>> Handle(
            CreateReconcilePeriodCommand request,
            CancellationToken cancellationToken)
        {
            // CreatedBy holds the current user's Guid as a string, so the audit value depends on
            // IUserContext resolving an authenticated user.
            // A new period is stored open (PeriodClosed false) so that the close job can close it,
            // while IsActive comes from the request. The dates and balances are stored as given,
            // with no check that StartDate comes before EndDate.
            var entity = new ReconcilePeriod
            {
                PeriodName = request.Request.PeriodName,
                AccountId = request.Request.AccountId,
                StartDate = request.Request.StartDate,
                EndDate = request.Request.EndDate,
                OpeningBalance = request.Request.OpeningBalance,
                ClosingBalance = request.Request.ClosingBalance,
                CreatedBy = _currentUser.UserId.ToString(),
                CreatedAt = DateTime.UtcNow,
                IsActive = request.Request.IsActive,
                PeriodClosed = false
            };

            // The returned entity supplies PeriodId, which is then echoed back in the response.
            var created = await _repository.CreateAsync(entity);

            var dto = new CreateReconcilePeriodResponseDto
            {
                PeriodId = created.PeriodId,
                PeriodName = created.PeriodName,
                AccountId = created.AccountId.Value,
                StartDate = created.StartDate,
                EndDate = created.EndDate,
                OpeningBalance = created.OpeningBalance,
                ClosingBalance = created.ClosingBalance,
                CreatedBy = created.CreatedBy,
                IsActive = created.IsActive
            };

            return dto.Success("Reconcile period created successfully.");
        }
    }
}
