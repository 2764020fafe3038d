/*
 * Maps an authorized, version-1 POST endpoint that fetches bank statements through
 * GetBankStatementsQuery. It optionally shapes them with DevExtreme load options sent in the JSON
 * body. If the options are absent, the full query response is returned. If they are present, the
 * DataSourceLoader result replaces it.
 */
using Application.Handlers.Queries.BankStatements;
using Application.Models;
using Asp.Versioning.Conventions;
using DevExtreme.AspNet.Data;
using MediatR;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Routing;
using Web.Api.Endpoints;

namespace ReconciliationProApi.Endpoints.BankStatements;

internal sealed class GetAllBankStatement : IEndpoint
{
    public void MapEndpoint(IEndpointRouteBuilder app)
    {
        // Route templates treat a leading slash the same as none, so this resolves like the bank
        // account routes.
        app.MapPost("/api/v{version:apiVersion}/BankStatement/Get-All-Bank-Statements", async ([FromBody] LoadOptionDto request, ISender sender, CancellationToken cancellationToken) =>
            {
                var query = new GetBankStatementsQuery();
                var response = await sender.Send(query, cancellationToken);
                // Options are applied only when present, so an empty body object yields every
                // statement unshaped.
                if(request.loadOptions is not null)
                {
                    // Overwrites any client-supplied key with BSId, so key-based lookups by the
                    // loader use that column.
                    request.loadOptions.PrimaryKey = new[] {"BSId"};
                    // Ordering by BSId gives a deterministic base order before the loader applies
                    // its own operations.
                    var data = DataSourceLoader.Load(response.Data.OrderBy(x=>x.BSId), request.loadOptions);
                    return Results.Ok(data);
                }
                
                return Results.Ok(response);
            })
            .RequireAuthorization()
            .WithName("GetAllBankStatements")
            .WithTags("BankStatements")
            .Produces(StatusCodes.Status200OK)
            .ProducesProblem(StatusCodes.Status400BadRequest)
            .ProducesProblem(StatusCodes.Status500InternalServerError)
            .WithApiVersionSet(app.NewApiVersionSet().HasApiVersion(1).Build())
            .MapToApiVersion(1);
    }
}
