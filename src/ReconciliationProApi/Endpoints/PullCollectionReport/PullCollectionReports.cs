/*
 * Exposes a version-1 POST route that turns a bank code and date range into a pull collection
 * report query sent through MediatR. The handler's result object is returned as is, unless the
 * body carries DevExtreme load options; in that case only its Data rows come back, shaped by those
 * options.
 */
using System;
using System.Linq;
using Application.Abstractions.ExceptionHandlers;
using Application.Handlers.Queries.PullCollectionReport;
using ErrorOr;
using MediatR;
using Asp.Versioning.Conventions;
using Application.Models;
using Microsoft.AspNetCore.Mvc;
using Asp.Versioning.Builder;
using Web.Api.Endpoints;
using Web.Api.Extensions;
using DevExtreme.AspNet.Data;

namespace ReconciliationProApi.Endpoints.PullCollectionReport
{
    internal sealed class PullCollectionReports : IEndpoint
    {
        public void MapEndpoint(IEndpointRouteBuilder app)
        {
            // The lambda is static, so it captures nothing; the body, the MediatR sender and the
            // request's cancellation token all arrive as bound parameters.
            app.MapPost(
                    "api/v{version:apiVersion}/PullCollectionReport/Pull-Collection-Reports",
                    static async ([FromBody] PullCollectionLoadOptionDto request,
                                  ISender sender,
                                  CancellationToken cancellationToken) =>
                    {
                        var query = new GetPullCollectionReportQuery(request.BankCode, request.StartDate, request.EndDate);
                        var result = await sender.Send(query, cancellationToken);

                        // Check if loadOptions is provided
                        if (request.loadOptions is not null)
                        {
                            // Rows are ordered by PayerName before DataSourceLoader applies the
                            // client's filtering, sorting, paging or grouping. The response here
                            // is the loader's result over Data, not the object the handler
                            // returned.
                            var loadResult = DataSourceLoader.Load(result.Data.OrderBy(x => x.PayerName), request.loadOptions);
                            return Results.Ok(loadResult);
                        }

                        // If loadOptions is not provided, just return the result
                        return Results.Ok(result);
                    })
                .RequireAuthorization()
                .WithName("PullCollectionReports")
                .WithTags("RemsPull")
                .Produces(StatusCodes.Status200OK)
                .ProducesProblem(StatusCodes.Status400BadRequest)
                .ProducesProblem(StatusCodes.Status500InternalServerError)
                .WithApiVersionSet(app.NewApiVersionSet().HasApiVersion(1).Build())
                .MapToApiVersion(1); // API versioning
        }
    }
}
