/*
 * Maps a version 1 POST route, open only to authorized callers, that retrieves the full element
 * category list through MediatR. Supplied DevExtreme load options are applied in memory by
 * DataSourceLoader; when they are absent, the handler's response is returned untouched, so callers
 * see two response shapes.
 */
using Application.Handlers.Queries.Bank;

using Asp.Versioning.Conventions;

using DevExtreme.AspNet.Data;

using MediatR;

using Microsoft.AspNetCore.Mvc;
using Web.Api.Endpoints;

namespace ReconciliationProApi.Endpoints.Utilities;

internal sealed class GetElementCategoryList : IEndpoint
{
    public void MapEndpoint(IEndpointRouteBuilder app)
    {
        var versionSet = app.NewApiVersionSet().HasApiVersion(1).Build();

        app.MapPost("api/v{version:apiVersion}/Utilities/get-bank-Element-list", async ([FromBody] Application.Models.LoadOptionDto request,
                                                              ISender sender,
                                                              CancellationToken cancellationToken) =>
        {
            // The query has no filter of its own, so every request loads all categories first.
            var query = new GetElementCategoryListQuery();
            
            var response = await sender.Send(query, cancellationToken);


            if (request.loadOptions is not null)
            {
                // A client-supplied key is discarded; ElementCategoryID becomes the key the loader
                // uses.
                request.loadOptions.PrimaryKey = new[] { "ElementCategoryID" };
                var result = DataSourceLoader.Load(response.Data.OrderBy(x=>x.ElementCategoryID), request.loadOptions);
                return Results.Ok(result);
            }

            // A null loadOptions returns the query's response object directly, skipping the
            // loader.
            return Results.Ok(response);
        }).RequireAuthorization()
             .WithName("GetElementCategoryList")
             .WithTags("Utilities")
             .Produces(StatusCodes.Status200OK)
             .ProducesProblem(StatusCodes.Status400BadRequest)
             .ProducesProblem(StatusCodes.Status500InternalServerError)
             .WithApiVersionSet(versionSet)
             .MapToApiVersion(1);
    }

}
