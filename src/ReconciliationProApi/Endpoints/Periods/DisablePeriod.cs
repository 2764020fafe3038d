/*
 * Disables a reconcile period. The period id from the route is wrapped in a
 * DisableReconcilePeriodCommand and dispatched through MediatR, and the handler's result is
 * returned with status 200 to authenticated version-1 callers.
 */
using Application.Handlers.Queries.Periods;
using Asp.Versioning.Conventions;
using MediatR;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Web.Api.Endpoints;

namespace ReconciliationProApi.Endpoints.Periods;

internal sealed class DisablePeriod : IEndpoint
{
    public void MapEndpoint(IEndpointRouteBuilder app)
    {
        // A POST carrying only the route id changes state here, and the {periodId:long} constraint
        // keeps non-numeric ids from matching.
        app.MapPost("api/v{version:apiVersion}/ReconcilePeriod/Disable/{periodId:long}", async (
        long periodId,
        ISender sender,
        CancellationToken cancellationToken) =>
        {
            var response = await sender.Send(new DisableReconcilePeriodCommand(periodId), cancellationToken);
            return Results.Ok(response);

        })
        .RequireAuthorization()
        .WithName("DisablePeriod")
        .WithTags("ReconcilePeriod")
        .Produces(StatusCodes.Status200OK)
        .ProducesProblem(StatusCodes.Status400BadRequest)
        .ProducesProblem(StatusCodes.Status500InternalServerError)
        .WithApiVersionSet(app.NewApiVersionSet().HasApiVersion(1).Build())
        .MapToApiVersion(1);
    }
}
