/*
 * MediatR request by period id, answered with a ReconcilePeriod or null.
 */
using Domain.Application.Entities.Reconciliation;
using MediatR;

namespace Application.Handlers.Queries.Periods;

public record GetReconcilePeriodByIdQuery(long PeriodId) : IRequest<ReconcilePeriod?>;
