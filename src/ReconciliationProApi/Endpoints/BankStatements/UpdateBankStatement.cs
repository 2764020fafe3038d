/*
 * Maps an authorized, version-1 POST endpoint that binds an UpdateBankStatementCommand directly
 * from the request body, sends it through ISender and returns the handler's result with 200.
 */
using Application.Handlers.Commands.BankStatements;
using Asp.Versioning.Conventions;
using MediatR;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Web.Api.Endpoints;

namespace ReconciliationProApi.Endpoints.BankStatements;

internal sealed class UpdateBankStatement : IEndpoint
{
    public void MapEndpoint(IEndpointRouteBuilder app)
    {
        app.MapPost("/api/v{version:apiVersion}/BankStatement/Update-Bank Statement",
                async (UpdateBankStatementCommand command, ISender sender,
                    CancellationToken cancellationToken) =>
                {
                    var response = await sender.Send(command, cancellationToken);
                    // No branch maps the result to 404 or 400 here, so any value the handler
                    // returns goes out as 200.
                    return Results.Ok(response);
                })
            .RequireAuthorization()
            .WithName("UpdateBankStatement")
            .WithTags("BankStatements")
            .Produces(StatusCodes.Status200OK)
            .ProducesProblem(StatusCodes.Status400BadRequest)
            .ProducesProblem(StatusCodes.Status500InternalServerError)
            .WithApiVersionSet(app.NewApiVersionSet().HasApiVersion(1).Build())
            .MapToApiVersion(1);
    }
}
