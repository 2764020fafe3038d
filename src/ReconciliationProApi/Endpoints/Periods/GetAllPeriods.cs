/*
 * Returns reconcile periods to a grid-style client. All periods are fetched through
 * GetAllReconcilePeriodsQuery, and when the POST body carries DevExtreme load options,
 * DataSourceLoader applies them in memory to the fetched list. Without load options the query's
 * result is returned unchanged.
 */
using Application.Handlers.Queries.Periods;
using Application.Models;
using Asp.Versioning.Conventions;
using MediatR;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Web.Api.Endpoints;
using DevExtreme.AspNet.Data;
using DevExtreme.AspNet.Data.ResponseModel;
using Domain.Application.Entities.Reconciliation;
using Microsoft.AspNetCore.Mvc;
using ILogger = Serilog.ILogger;

namespace ReconciliationProApi.Endpoints.Periods;

internal sealed class GetAllPeriods : IEndpoint
{
    public void MapEndpoint(IEndpointRouteBuilder app)
    {
        app.MapPost("api/v{version:apiVersion}/ReconcilePeriod/Get-All-Reconcile-Period", async (
        [FromBody] LoadOptionDto request,
        ISender sender,
        CancellationToken cancellationToken) =>
        {
            // The query takes no parameters, so the full set of periods is loaded before any
            // filtering, sorting or paging from the options is applied.
            var response = await sender.Send(new GetAllReconcilePeriodsQuery(), cancellationToken);
            if (request.loadOptions is not null)
            {
                // Naming PeriodId as the primary key lets DataSourceLoader identify rows by that
                // property. Ordering by PeriodId first gives it a stable base order, so periods 7,
                // 2 and 5 enter the loader as 2, 5, 7.
                request.loadOptions.PrimaryKey = new[]
                   {
                        nameof(ReconcilePeriod.PeriodId)
                    };

                LoadResult result = DataSourceLoader.Load(response.Data.OrderBy(x => x.PeriodId), request.loadOptions);
                return Results.Ok(result);
            }
            return Results.Ok(response);

        })
        .RequireAuthorization()
        .WithName("GetAllPeriods")
        .WithTags("ReconcilePeriod")
        .Produces(StatusCodes.Status200OK)
        .ProducesProblem(StatusCodes.Status400BadRequest)
        .ProducesProblem(StatusCodes.Status500InternalServerError)
        .WithApiVersionSet(app.NewApiVersionSet().HasApiVersion(1).Build())
        .MapToApiVersion(1);
    }
}
