/*
 * Maps a version-1 GET route that reads an integer id, sends GetTransactionDefinitionByIdQuery
 * through MediatR and returns the matching transaction definition. A null handler result becomes
 * 404, and anything else becomes 200 with the definition as its body.
 */
using Application.Handlers.Queries.Transaction.GetById;
using Domain.External.Dtos.Transaction;
using MediatR;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Web.Api.Endpoints;
using Web.Api.Infrastructure;

namespace ReconciliationProApi.Endpoints.Transaction;

internal sealed class GetById : IEndpoint
{
    public void MapEndpoint(IEndpointRouteBuilder app)
    {
        var versionSet = app.NewApiVersionSet()
       .HasApiVersion(new Asp.Versioning.ApiVersion(1))
       .Build();

        // The id has no route placeholder, so it binds from the query string, as in ?id=5; a
        // missing or non-integer id fails binding with 400 before this lambda runs.
        app.MapGet("api/v{version:apiVersion}/Transaction/Get-All-Transaction-By-Id", async (
       int id,
       ISender sender,
       CancellationToken cancellationToken) =>
        {
            GetTransactionDefinitionByIdQuery query = new(id);

            var result = await sender.Send(query, cancellationToken);

            return result is not null ? Results.Ok(result) : Results.NotFound();
        }).WithName(nameof(GetById))
       .WithTags(Tags.Transaction)
       .Produces<TransactionDefinitionDto>(StatusCodes.Status200OK)
       .ProducesProblem(StatusCodes.Status400BadRequest)
       .ProducesProblem(StatusCodes.Status500InternalServerError)
       .WithApiVersionSet(versionSet)
       .MapToApiVersion(1).RequireAuthorization();
    }
}
