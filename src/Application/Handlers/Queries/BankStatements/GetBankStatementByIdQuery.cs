/*
 * A MediatR request holding a long Id; sending it returns one BankStatement.
 */
using Domain.Application.Entities.Banking;
using MediatR;

namespace Application.Handlers.Queries.BankStatements;

public record GetBankStatementByIdQuery(long Id) : IRequest<BankStatement>;
