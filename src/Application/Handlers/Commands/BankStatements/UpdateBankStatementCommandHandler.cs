/*
 * Rebuilds a statement line from the request and hands it to the repository's update.
 */
using Application.Abstractions.EntityRepositories.BankStatements;
using Domain.Application.Entities.Banking;
using MediatR;

namespace Application.Handlers.Commands.BankStatements;

/// <summary>
/// Stores the request's values on the existing statement line; false when no line has its BSId.
/// </summary>
public class UpdateBankStatementCommandHandler : IRequestHandler<UpdateBankStatementCommand, bool>
{
    private readonly IBankStatementRepository _repository;

    public UpdateBankStatementCommandHandler(IBankStatementRepository repository)
        => _repository = repository;

    /// <summary>
    /// Every column is taken from the request, IsActive included, so a caller that leaves out a
    /// field overwrites it with its default value, for example a missing Description becomes null
    /// and a missing Amount becomes 0.
    /// </summary>
    public Task<bool> Handle(UpdateBankStatementCommand request, CancellationToken cancellationToken)
        => _repository.UpdateAsync(new BankStatement
        {
            BSId = request.Request.BSId,
            AccountId = request.Request.AccountId,
            TransactionDate = request.Request.TransactionDate,
            Description = request.Request.Description,
            Amount = request.Request.Amount,
            IsActive = request.Request.IsActive
        });
}
