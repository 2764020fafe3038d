/*
 * Looks up a single bank statement by the query's id. The nullable entity is returned directly, so
 * an unknown id reaches the caller as null and not as an error.
 */
using Application.Abstractions.EntityRepositories.BankStatements;
using Domain.Application.Entities.Banking;
using MediatR;


namespace Application.Handlers.Queries.BankStatements;

public class GetBankStatementByIdQueryHandler : IRequestHandler<GetBankStatementByIdQuery, BankStatement?>
{
    private readonly IBankStatementRepository _repository;

    public GetBankStatementByIdQueryHandler(IBankStatementRepository repository)
    => _repository = repository;

    public async Task<BankStatement?> Handle(GetBankStatementByIdQuery request, CancellationToken cancellationToken)
        => await _repository.GetByIdAsync(request.Id);
}
