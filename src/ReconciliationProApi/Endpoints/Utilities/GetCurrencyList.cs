/*
 * Maps a version 1 POST route, open only to authorized callers, that fetches every currency
 * through MediatR. If the body holds DevExtreme load options, DataSourceLoader filters, sorts and
 * pages that list in memory; if not, the handler's response is sent back as it came.
 */
using Application.Handlers.Queries.Currency.CurrencyList;

using Asp.Versioning.Conventions;

using DevExtreme.AspNet.Data;

using MediatR;

using Microsoft.AspNetCore.Mvc;
using Web.Api.Endpoints;

namespace ReconciliationProApi.Endpoints.Utilities;

internal sealed class GetCurrencyList : IEndpoint
{
    public void MapEndpoint(IEndpointRouteBuilder app)
    {
        var versionSet = app.NewApiVersionSet().HasApiVersion(1).Build();

        app.MapPost("api/v{version:apiVersion}/Utilities/get-currency-list", async ([FromBody] Application.Models.LoadOptionDto request,
                                                              ISender sender,
                                                              CancellationToken cancellationToken) =>
        {
            // The query is parameterless, so filtering and paging happen only after the full list
            // is loaded.
            var query = new GetCurrencyListQuery();
            
            var response = await sender.Send(query, cancellationToken);


            if (request.loadOptions is not null)
            {
                // This replaces whatever key the client supplied, fixing CurrencyId as the key of
                // each item.
                request.loadOptions.PrimaryKey = new[] { "CurrencyId" };
                var result = DataSourceLoader.Load(response.Data.OrderBy(x=>x.CurrencyId), request.loadOptions);
                return Results.Ok(result);
            }

            // With no load options, the reply is the handler's response wrapper rather than the
            // loader's result.
            return Results.Ok(response);
        }).RequireAuthorization()
             .WithName("GetCurrencyList")
             .WithTags("Utilities")
             .Produces(StatusCodes.Status200OK)
             .ProducesProblem(StatusCodes.Status400BadRequest)
             .ProducesProblem(StatusCodes.Status500InternalServerError)
             .WithApiVersionSet(versionSet)
             .MapToApiVersion(1);
    }

}
