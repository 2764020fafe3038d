/*
 * Maps a version-1 POST route that takes a transaction-definition DTO from the body, wraps it in
 * CreateTransactionDefinitionQuery and sends it through MediatR. Whatever the handler returns is
 * sent back unchanged inside a 200 response. Only authenticated callers reach it.
 */
using Application.Handlers.Queries.Transaction.Create;
using Domain.External.Dtos.Transaction;
using MediatR;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using SharedKernel;
using Web.Api.Endpoints;
using Web.Api.Extensions;
using Web.Api.Infrastructure;

namespace ReconciliationProApi.Endpoints.Transaction;


internal sealed class CreateTransction : IEndpoint
{
    public void MapEndpoint(IEndpointRouteBuilder app)
    {
        var versionSet = app.NewApiVersionSet()
       .HasApiVersion(new Asp.Versioning.ApiVersion(1))
       .Build();

        app.MapPost("api/v{version:apiVersion}/Transaction/Create-transaction-definition", async (CreateTransactionDefinitionDto dto, ISender sender, CancellationToken cancellationToken) =>
        {
            CreateTransactionDefinitionQuery query = new(dto);

            var result = await sender.Send(query, cancellationToken);
            // No success check is made here: every call that completes returns 200, so any error
            // state has to be read from the returned object itself.
            return Results.Ok(result);
        }).WithName(nameof(CreateTransction))
       .WithTags(Tags.Transaction)
       .Produces<MessageClass<string>>(StatusCodes.Status200OK)
       .ProducesProblem(StatusCodes.Status400BadRequest)
       .ProducesProblem(StatusCodes.Status500InternalServerError)
       .WithApiVersionSet(versionSet)
       .MapToApiVersion(1).RequireAuthorization();
    }
}
