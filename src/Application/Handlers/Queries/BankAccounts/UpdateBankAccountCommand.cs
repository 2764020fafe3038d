/*
 * Wraps an UpdateBankAccountDto; sending it through MediatR returns a MessageClass carrying the
 * same DTO type.
 */
using Domain.External.Dtos.BankAccount;
using MediatR;
using SharedKernel;

namespace Application.Handlers.Queries.BankAccounts;

public record UpdateBankAccountCommand(UpdateBankAccountDto Request) : IRequest<MessageClass<UpdateBankAccountDto>>;
