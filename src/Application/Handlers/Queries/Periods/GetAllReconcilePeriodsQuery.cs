/*
 * Parameterless MediatR request answered with a Response holding a read-only list of
 * ReconcilePeriod.
 */
using Application.Helper;
using Domain.Application.Entities.Reconciliation;
using MediatR;

namespace Application.Handlers.Queries.Periods;

public record GetAllReconcilePeriodsQuery()
    : IRequest<Response<IReadOnlyList<ReconcilePeriod>>>;
