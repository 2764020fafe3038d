/*
 * Maps an authorized, version-1 GET endpoint that looks up one bank statement by the long id in
 * the route through GetBankStatementByIdQuery. It answers 404 when the handler returns null and
 * 200 with the statement otherwise.
 */
using Application.Handlers.Queries.BankStatements;
using Asp.Versioning.Conventions;
using MediatR;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Web.Api.Endpoints;

namespace ReconciliationProApi.Endpoints.BankStatements;

internal sealed class GetByIdBankStatement : IEndpoint
{
    public void MapEndpoint(IEndpointRouteBuilder app)
    {
        // The {id:long} constraint keeps non-numeric ids from matching, so the query always
        // receives a parsed long.
        app.MapGet("/api/v{version:apiVersion}/BankStatement/Get-Bank-Statement-By-Id/{id:long}",
            async (long id, ISender sender, CancellationToken cancellationToken) =>
            {
                var query = new GetBankStatementByIdQuery(id);
                var response = await sender.Send(query, cancellationToken);
                // A null result is the only case mapped to 404. Any non-null response, whatever
                // its content, is returned with 200.
                if (response is null)
                {
                    return Results.NotFound();
                }
                return Results.Ok(response);
            })
            .RequireAuthorization()
            .WithName("GetByIdBankStatement")
            .WithTags("BankStatements")
            .Produces(StatusCodes.Status200OK)
            .ProducesProblem(StatusCodes.Status400BadRequest)
            .ProducesProblem(StatusCodes.Status500InternalServerError)
            .WithApiVersionSet(app.NewApiVersionSet().HasApiVersion(1).Build())
            .MapToApiVersion(1);
    }
}
