/*
 * Closes the reconcile period named by the route id by sending a PeriodCloseCommand through
 * MediatR. The handler's boolean outcome is reported as an HTTP status to authenticated version-1
 * callers.
 */
using Application.Handlers.Queries.Periods;
using Asp.Versioning.Conventions;
using MediatR;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Web.Api.Endpoints;

namespace ReconciliationProApi.Endpoints.Periods;

internal sealed class PeriodClose : IEndpoint
{
    public void MapEndpoint(IEndpointRouteBuilder app)
    {
        app.MapPost("api/v{version:apiVersion}/ReconcilePeriod/reconcile-periods-close/{periodId:long}", async (
        long periodId,
        ISender sender,
        CancellationToken cancellationToken) =>
        {
            var result = await sender.Send(new PeriodCloseCommand(periodId), default);

            // The handler's bool alone decides the status: true gives an empty 200 and false gives
            // a 404, with no body in either case.
            return result ? Results.Ok() : Results.NotFound();
        })
            .RequireAuthorization()
        .WithName("PeriodClose")
        .WithTags("ReconcilePeriod")
        .Produces(StatusCodes.Status200OK)
        .ProducesProblem(StatusCodes.Status400BadRequest)
        .ProducesProblem(StatusCodes.Status500InternalServerError)
        .WithApiVersionSet(app.NewApiVersionSet().HasApiVersion(1).Build())
        .MapToApiVersion(1);
    }
}
