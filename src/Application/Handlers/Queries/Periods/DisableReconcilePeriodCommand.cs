/*
 * MediatR request carrying a period id; its handler replies with a bool.
 */
using MediatR;

namespace Application.Handlers.Queries.Periods;

public record DisableReconcilePeriodCommand(long PeriodId) : IRequest<bool>;
