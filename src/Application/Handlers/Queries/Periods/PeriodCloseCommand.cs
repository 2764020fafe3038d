/*
 * MediatR request carrying a period id, answered with a bool.
 */
using MediatR;

namespace Application.Handlers.Queries.Periods;

public record PeriodCloseCommand(long PeriodId) : IRequest<bool>;
