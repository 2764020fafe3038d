/*
 * Maps an authorized, version-1 POST endpoint that sends a DisableBankStatementCommand for the
 * route id. It turns the handler's boolean result into either a 404 or a 200 carrying a fixed
 * confirmation message.
 */
using Application.Handlers.Queries.BankStatements;
using Asp.Versioning.Conventions;
using MediatR;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Web.Api.Endpoints;

namespace ReconciliationProApi.Endpoints.BankStatements;

internal sealed class DisableBankStatement : IEndpoint
{
    public void MapEndpoint(IEndpointRouteBuilder app)
    {
        // The {id:long} constraint means a non-numeric id does not match this route, so it never
        // reaches the handler.
        app.MapPost("api/v{version:apiVersion}/BankStatement/Disable/{id:long}",
            async (long id, ISender sender, CancellationToken cancellationToken) =>
            {
                var request = new DisableBankStatementCommand(id);

                var response = await sender.Send(request, cancellationToken);
                
                // A false result becomes 404 with no body. For example, if the handler returns
                // false for id 42, the caller gets 404 rather than the message.
                if (!response) return Results.NotFound();
                
                // The response body is a fixed string, not the updated statement.
                return Results.Ok("Bank Statement disabled successfully");
            })
            .RequireAuthorization()
            .WithName("DisableBankStatement")
            .WithTags("BankStatements")
            .Produces(StatusCodes.Status200OK)
            .ProducesProblem(StatusCodes.Status400BadRequest)
            .ProducesProblem(StatusCodes.Status500InternalServerError)
            .WithApiVersionSet(app.NewApiVersionSet().HasApiVersion(1).Build())
            .MapToApiVersion(1);
    }
}
