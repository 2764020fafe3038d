/*
 * Looks up one reconcile period by the numeric id in the route via GetReconcilePeriodByIdQuery and
 * maps the outcome to an HTTP status for authenticated version-1 callers.
 */
using Application.Handlers.Queries.Periods;
using Asp.Versioning.Conventions;
using Domain.Application.Entities.Reconciliation;
using MediatR;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Web.Api.Endpoints;

namespace ReconciliationProApi.Endpoints.Periods;

internal sealed class GetByIdPeriod : IEndpoint
{

    public void MapEndpoint(IEndpointRouteBuilder app)
    {
        app.MapGet("api/v{version:apiVersion}/ReconcilePeriod/Get-Reconcile-Period-By-Id/{periodId:long}", async (
        long periodId,
        ISender sender,
        CancellationToken cancellationToken) =>
        {
            var response = await sender.Send(new GetReconcilePeriodByIdQuery(periodId), cancellationToken);

            // A null handler result becomes a 404 with no body, and any other value is returned as
            // a 200. So when the handler yields null for id 42, the caller gets NotFound rather
            // than an empty success.
            return response is null ? Results.NotFound() : Results.Ok(response);
        })
        .RequireAuthorization()
        .WithName("GetByIdPeriod")
        .WithTags("ReconcilePeriod")
        .Produces(StatusCodes.Status200OK)
        .ProducesProblem(StatusCodes.Status400BadRequest)
        .ProducesProblem(StatusCodes.Status500InternalServerError)
        .WithApiVersionSet(app.NewApiVersionSet().HasApiVersion(1).Build())
        .MapToApiVersion(1);
    }
}
