/*
 * Returns all bank statements from the repository, wrapped in a response with a fixed success
 * message.
 */
using MediatR;
using Application.Abstractions.EntityRepositories.BankStatements;
using Domain.Application.Entities.Banking;
using Application.Helper;

namespace Application.Handlers.Queries.BankStatements;

public class GetBankStatementsQueryHandler : IRequestHandler<GetBankStatementsQuery, Response<IReadOnlyList<BankStatement>>>
{
    private readonly IBankStatementRepository _repository;

    public GetBankStatementsQueryHandler(IBankStatementRepository repository)
        => _repository = repository;

    public async Task<Response<IReadOnlyList<BankStatement>>> Handle(GetBankStatementsQuery request, CancellationToken cancellationToken)
    {
        var statements = await _repository.GetAllAsync();
        // Success is always true, even when the repository returns no statements.
        return new Response<IReadOnlyList<BankStatement>>(statements, true,
            "Bank statements retrieved successfully");
    }
}
