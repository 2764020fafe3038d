/*
 * MediatR request wrapping account-creation data; its handler answers with a MessageClass-wrapped
 * response DTO.
 */
using Domain.External.Dtos.BankAccount;
using SharedKernel;

namespace Application.Handlers.Commands.BankAccount;

public record CreateBankAccountCommand(CreateBankAccountDto Request)
	: MediatR.IRequest<MessageClass<CreateBankAccountResponseDto>>;
