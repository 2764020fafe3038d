/*
 * Handles a bank account update by building a new BankAccount from the request's DTO and handing
 * it to the repository. The current user's id comes from the injected user context. The reply is a
 * success message built from the request's own DTO, not from anything the repository returns.
 */
using Application.Abstractions.Authentication.Custom;
using Application.Abstractions.EntityRepositories.Bank;
using Domain.Application.Entities.Banking;
using Domain.External.Dtos.BankAccount;
using MediatR;
using SharedKernel;

namespace Application.Handlers.Queries.BankAccounts;

public class UpdateBankAccountCommandHandler : IRequestHandler<UpdateBankAccountCommand, MessageClass<UpdateBankAccountDto>>
{
    private readonly IBankAccountRepository _repository;
    private readonly IUserContext _currentUser;

    public UpdateBankAccountCommandHandler(IBankAccountRepository repository, IUserContext currentUser)
    {
        _repository = repository;
        _currentUser = currentUser;
    }

    public async Task<MessageClass<UpdateBankAccountDto>> Handle(UpdateBankAccountCommand request, CancellationToken cancellationToken)
    {
        // This id is the only value taken from outside the request, and it is stored as text in
        // CreatedBy below.
        var updatedBy = _currentUser.UserId;

        // Every field comes from the request, so any field the caller leaves empty is sent to the
        // repository empty. CreatedAt uses the server's local clock, not UTC.
        var bank = new BankAccount
        {
            AccountId = request.Request.AccountId,
            AccountNumber = request.Request.AccountNumber,
            AccountHolderName = request.Request.AccountHolderName,
            MerchantCode = request.Request.MerchantCode,
            CurrencyID = request.Request.CurrencyID,
            Code = request.Request.Code,
            BankCode = request.Request.BankCode,
            CreatedBy = updatedBy.ToString(),
            CreatedAt = DateTime.Now,
            IsActive = request.Request.IsActive
        };

        await _repository.UpdateAsync(bank);

        // This is returned whenever UpdateAsync completes without throwing.
        return request.Request.Success("Bank account updated successfully.");
    }
}
