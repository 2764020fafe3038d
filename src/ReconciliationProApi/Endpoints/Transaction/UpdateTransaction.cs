/*
 * Maps a version-1 POST route that takes an update DTO from the body, sends it as
 * UpdateTransactionDefinitionQuery through MediatR and turns the handler's boolean outcome into a
 * response.
 */
using Application.Handlers.Queries.Transaction.Update;
using Domain.External.Dtos.Transaction;
using MediatR;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Web.Api.Endpoints;
using Web.Api.Infrastructure;

namespace ReconciliationProApi.Endpoints.Transaction;

internal sealed class UpdateTransaction : IEndpoint
{
    public void MapEndpoint(IEndpointRouteBuilder app)
    {
        var versionSet = app.NewApiVersionSet()
       .HasApiVersion(new Asp.Versioning.ApiVersion(1))
       .Build();

        app.MapPost("api/v{version:apiVersion}/Transaction/Update-Transaction-Definition", async (UpdateTransactionDefinitionDto dto, ISender sender, CancellationToken cancellationToken) =>
        {
            UpdateTransactionDefinitionQuery query = new(dto);

            var result = await sender.Send(query, cancellationToken);
            // True yields 200 with a fixed text message; false yields 404, so every case where the
            // handler reports false reaches the client as not found.
            return result ? Results.Ok("Updated successfully") : Results.NotFound();
        }).WithName(nameof(UpdateTransaction))
       .WithTags(Tags.Transaction)
       .Produces<string>(StatusCodes.Status200OK)
       .ProducesProblem(StatusCodes.Status400BadRequest)
       .ProducesProblem(StatusCodes.Status500InternalServerError)
       .WithApiVersionSet(versionSet)
       .MapToApiVersion(1).RequireAuthorization();
    }
}
