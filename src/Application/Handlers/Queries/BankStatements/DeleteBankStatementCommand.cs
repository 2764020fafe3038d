/*
 * A MediatR request carrying a long statement Id; sending it returns a bool.
 */
using MediatR;

namespace Application.Handlers.Queries.BankStatements;

public record DeleteBankStatementCommand(long Id) : IRequest<bool>;
