/*
 * Fetches one bank account by the query's account id and passes the nullable result straight back,
 * so a missing account reaches the caller as null.
 */
using Application.Abstractions.EntityRepositories.Bank;
using Domain.Application.Entities.Banking;
using MediatR;

namespace Application.Handlers.Queries.BankAccounts;

public class GetBankAccountByIdQueryHandler : IRequestHandler<GetBankAccountByIdQuery, BankAccount?>
{
    private readonly IBankAccountRepository _repository;

    public GetBankAccountByIdQueryHandler(IBankAccountRepository repository)
    => _repository = repository;

    public async Task<BankAccount?> Handle(GetBankAccountByIdQuery request, CancellationToken cancellationToken)
        => await _repository.GetByIdAsync(request.AccountId);
}
