/*
 * Creates one bank statement line from the request, always active, and answers the id the store
 * assigned to it.
 */
using Application.Abstractions.EntityRepositories.BankStatements;
using Domain.Application.Entities.Banking;
using MediatR;

namespace Application.Handlers.Commands.BankStatements;

/// <summary>
/// Stores a new active statement line and answers its new BSId.
/// </summary>
public class CreateBankStatementCommandHandler : IRequestHandler<CreateBankStatementCommand, long>
{
    private readonly IBankStatementRepository _repository;

    public CreateBankStatementCommandHandler(IBankStatementRepository repository)
        => _repository = repository;

    public async Task<long> Handle(CreateBankStatementCommand request, CancellationToken cancellationToken)
    {
        // IsActive is forced to true, so a new line is never created disabled.
        var created = await _repository.CreateAsync(new BankStatement
        {
            AccountId = request.BankStatement.AccountId,
            TransactionDate = request.BankStatement.TransactionDate,
            Description = request.BankStatement.Description,
            Amount = request.BankStatement.Amount,
            IsActive = true
        });
        // BSId is read from the returned entity after saving, since the request carries no id.
        return created.BSId;
    }
}
