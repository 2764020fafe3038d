/*
 * Maps an authorized, version-1 HTTP DELETE that takes a bank statement id from the route, wraps
 * it in a DeleteBankStatementCommand and sends it through MediatR. The handler's result is
 * returned with status 200.
 */
using Asp.Versioning.Conventions;
using MediatR;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Web.Api.Endpoints;
using Application.Handlers.Queries.BankStatements;


namespace ReconciliationProApi.Endpoints.BankStatements;

internal sealed class DeleteBankStatement : IEndpoint
{
    public void MapEndpoint(IEndpointRouteBuilder app)
    {
        // The {id:long} constraint keeps non-numeric ids from matching this route, so a request
        // such as .../Delete-Bank-Statement/abc never reaches the handler.
        app.MapDelete("/api/v{version:apiVersion}/BankStatement/Delete-Bank-Statement/{id:long}", async (
        long id,
        ISender sender,
        CancellationToken cancellationToken) =>
        {
            var response = await sender.Send(new DeleteBankStatementCommand(id), cancellationToken);
            return Results.Ok(response);
        })
        .RequireAuthorization()
        .WithName("DeleteBankStatement")
        .WithTags("BankStatements")
        .Produces(StatusCodes.Status200OK)
        .ProducesProblem(StatusCodes.Status400BadRequest)
        .ProducesProblem(StatusCodes.Status500InternalServerError)
        .WithApiVersionSet(app.NewApiVersionSet().HasApiVersion(1).Build())
        .MapToApiVersion(1);
    }
}
