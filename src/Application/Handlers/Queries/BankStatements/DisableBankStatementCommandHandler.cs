/*
 * Disables a bank statement by the command's id and passes the repository's boolean result
 * straight back. This handler adds no checks or mapping of its own.
 */
using Application.Abstractions.EntityRepositories.BankStatements;
using MediatR;


namespace Application.Handlers.Queries.BankStatements;

public class DisableBankStatementCommandHandler : IRequestHandler<DisableBankStatementCommand, bool>
{
    private readonly IBankStatementRepository _repository;

    public DisableBankStatementCommandHandler(IBankStatementRepository repository)
        => _repository = repository;

    public async Task<bool> Handle(DisableBankStatementCommand request, CancellationToken cancellationToken)
        => await _repository.DisableAsync(request.Id);
}
