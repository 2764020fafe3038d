/*
 * Maps a version 1 POST route, open only to authorized callers, that gets every transaction type
 * through MediatR. If DevExtreme load options arrive in the body, DataSourceLoader applies them in
 * memory to the list ordered by TypeCode; otherwise the handler's own response is returned.
 */
using Application.Handlers.Queries.Transaction.List;

using Asp.Versioning.Conventions;

using DevExtreme.AspNet.Data;

using MediatR;

using Microsoft.AspNetCore.Mvc;
using Web.Api.Endpoints;

namespace ReconciliationProApi.Endpoints.Utilities;

internal sealed class GetTransactionTypeList : IEndpoint
{
    public void MapEndpoint(IEndpointRouteBuilder app)
    {
        var versionSet = app.NewApiVersionSet().HasApiVersion(1).Build();

        app.MapPost("api/v{version:apiVersion}/Utilities/get-Transaction-Type-list", async ([FromBody] Application.Models.LoadOptionDto request,
                                                              ISender sender,
                                                              CancellationToken cancellationToken) =>
        {
            // No parameters go into the query, so the whole list is loaded before any load options
            // are applied.
            var query = new GetTransactionTypeListQuery();
            
            var response = await sender.Send(query, cancellationToken);


            if (request.loadOptions is not null)
            {
                // Whatever key the client sent is replaced, so the loader always treats TypeCode
                // as the item key.
                request.loadOptions.PrimaryKey = new[] { "TypeCode" };
                var result = DataSourceLoader.Load(response.Data.OrderBy(x=>x.TypeCode), request.loadOptions);
                return Results.Ok(result);
            }

            // When load options are missing, the client gets the handler's full response rather
            // than a loader result.
            return Results.Ok(response);
        }).RequireAuthorization()
             .WithName("GetTransactionTypeList")
             .WithTags("Utilities")
             .Produces(StatusCodes.Status200OK)
             .ProducesProblem(StatusCodes.Status400BadRequest)
             .ProducesProblem(StatusCodes.Status500InternalServerError)
             .WithApiVersionSet(versionSet)
             .MapToApiVersion(1);
    }

}
