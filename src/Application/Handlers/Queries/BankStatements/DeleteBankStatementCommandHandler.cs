/*
 * Deletes a bank statement by the command's id and returns the repository's boolean result
 * unchanged. What a false result means is decided entirely by the repository.
 */
using Application.Abstractions.EntityRepositories.BankStatements;
using MediatR;

namespace Application.Handlers.Queries.BankStatements;

public class DeleteBankStatementCommandHandler : IRequestHandler<DeleteBankStatementCommand, bool>
{
    private readonly IBankStatementRepository _repository;

    public DeleteBankStatementCommandHandler(IBankStatementRepository repository)
        => _repository = repository;

    public async Task<bool> Handle(DeleteBankStatementCommand request, CancellationToken cancellationToken)
        => await _repository.DeleteAsync(request.Id);
}
