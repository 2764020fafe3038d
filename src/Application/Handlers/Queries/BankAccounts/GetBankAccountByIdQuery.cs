/*
 * A MediatR request keyed by a long AccountId; sending it returns one BankAccount.
 */
using Domain.Application.Entities.Banking;
using MediatR;

namespace Application.Handlers.Queries.BankAccounts;

public record GetBankAccountByIdQuery(long AccountId) : IRequest<BankAccount>;
