/*
 * Carries no parameters; sending it through MediatR returns a Response wrapping a read-only list
 * of BankAccount.
 */
using Application.Helper;
using Domain.Application.Entities.Banking;
using Domain.External.Dtos.BankAccount;
using MediatR;

namespace Application.Handlers.Queries.BankAccounts;

public record GetAllBankAccountsQuery() : IRequest<Response<IReadOnlyList<BankAccount>>>;
