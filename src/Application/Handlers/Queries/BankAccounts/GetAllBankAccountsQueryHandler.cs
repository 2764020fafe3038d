/*
 * Returns every bank account from the repository, wrapped in a response with a fixed success
 * message.
 */
using MediatR;
using Application.Abstractions.EntityRepositories.Bank;
using Domain.Application.Entities.Banking;
using Application.Helper;

namespace Application.Handlers.Queries.BankAccounts;

public class GetAllBankAccountsQueryHandler : IRequestHandler<GetAllBankAccountsQuery, Response<IReadOnlyList<BankAccount>>>
{
    private readonly IBankAccountRepository _repository;

    public GetAllBankAccountsQueryHandler(IBankAccountRepository repository)
        => _repository = repository;

    public async Task<Response<IReadOnlyList<BankAccount>>> Handle(GetAllBankAccountsQuery request, CancellationToken cancellationToken)
    {
        var accounts = await _repository.GetAllAsync();
        // The flag is always true, and an empty result gives an empty list, not an error.
        return new Response<IReadOnlyList<BankAccount>>(accounts, true,
            "Bank accounts retrieved successfully");
    }
}
