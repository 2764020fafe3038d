/*
 * Builds a BankAccount entity from the request, stores it and answers a slimmer DTO with the new
 * id, wrapped in a MessageClass success. It implements IRequestHandler directly rather than
 * ICommandHandler, so it answers a MessageClass instead of an ErrorOr and has no error path;
 * anything thrown by the repository reaches the caller. The creator comes from IUserContext, not
 * from the request.
 */
using Application.Abstractions.EntityRepositories.Bank;
using Domain.External.Dtos.BankAccount;
using MediatR;
using BankAccountEntity = Domain.Application.Entities.Banking.BankAccount;

namespace Application.Handlers.Commands.BankAccount;

/// <summary>
/// Stores a new bank account stamped with the caller's user id and answers its new AccountId.
/// </summary>
public class CreateBankAccountCommandHandler
    : IRequestHandler<CreateBankAccountCommand, MessageClass<CreateBankAccountResponseDto>>
{
    private readonly IBankAccountRepository _repository;
    private readonly IUserContext _currentUser;

    public CreateBankAccountCommandHandler(IBankAccountRepository repository, IUserContext currentUser)
    {
        _repository = repository;
        _currentUser = currentUser;
    }

    public async Task<MessageClass<CreateBankAccountResponseDto>> Handle(
        CreateBankAccountCommand request,
        CancellationToken cancellationToken)
    {
        // CreatedBy takes the caller's Guid as a string, and CreatedAt is stamped in UTC here, so
        // request data cannot set either.
        var entity = new BankAccountEntity
        {
            AccountNumber = request.Request.AccountNumber,
            AccountHolderName = request.Request.AccountHolderName,
            MerchantCode = request.Request.MerchantCode,
            CurrencyID = request.Request.CurrencyID,
            Code = request.Request.Code,
            BankCode = request.Request.BankCode,
            CreatedBy = _currentUser.UserId.ToString(),
            CreatedAt = DateTime.UtcNow,
            IsActive = request.Request.IsActive
        };

        // The repository adds and saves the same instance, so the store-generated AccountId is
        // read back from it.
        var created = await _repository.CreateAsync(entity);

        // MerchantCode, CurrencyID, Code and CreatedAt are stored but not echoed in the reply.
        var dto = new CreateBankAccountResponseDto
        {
            AccountId = created.AccountId,
            AccountNumber = created.AccountNumber,
            AccountHolderName = created.AccountHolderName,
            BankCode = created.BankCode,
            CreatedBy = created.CreatedBy,
            IsActive = created.IsActive
        };

        return dto.Success("Bank account created successfully.");
    }
}
