/*
 * Takes no parameters; MediatR returns a Response wrapping a read-only list of BankStatement.
 */
using Application.Helper;
using Domain.Application.Entities.Banking;
using MediatR;

namespace Application.Handlers.Queries.BankStatements;

public record GetBankStatementsQuery() : IRequest<Response<IReadOnlyList<BankStatement>>>;
