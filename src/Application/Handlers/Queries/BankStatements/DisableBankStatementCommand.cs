/*
 * A MediatR request carrying a long statement Id; its response is a bool.
 */
using MediatR;

namespace Application.Handlers.Queries.BankStatements;

public record DisableBankStatementCommand(long Id) : IRequest<bool>;
