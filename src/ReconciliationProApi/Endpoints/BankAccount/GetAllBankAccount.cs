/*
 * Maps an authorized, version-1 POST endpoint that loads every bank account through
 * GetAllBankAccountsQuery. When the JSON body carries DevExtreme load options, it applies them in
 * memory before responding. Without options, the raw query response is returned. With options,
 * DataSourceLoader's result is returned instead, so the response shape depends on what the body
 * contains.
 */
using Application.Handlers.Queries.BankAccounts;
using Application.Models;
using Asp.Versioning.Conventions;
using DevExtreme.AspNet.Data;
using MediatR;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Routing;
using Web.Api.Endpoints;

namespace ReconciliationProApi.Endpoints.BankAccount;

internal sealed class GetAllBankAccount : IEndpoint
{
    public void MapEndpoint(IEndpointRouteBuilder app)
    {
        app.MapPost("api/v{version:apiVersion}/BankAccount/Get-All-Bank-Accounts",
                async ([FromBody] LoadOptionDto request, ISender sender, CancellationToken cancellationToken) =>
                {
                    // The query takes no arguments, so any filtering, sorting or paging comes only
                    // from the load options applied after the fetch.
                    var query = new GetAllBankAccountsQuery();
                    var response = await sender.Send(query, cancellationToken);
                    if (request.loadOptions is not null)
                    {
                        // Replaces any client-supplied primary key with AccountId, so the loader's
                        // key-based operations always use that column.
                        request.loadOptions.PrimaryKey = new[] { "AccountId" };
                        // Sorting by AccountId first gives the loader a deterministic base order
                        // before its own filtering, sorting and paging run over the fetched data.
                        var data = DataSourceLoader.Load(response.Data.OrderBy(x => x.AccountId),
                            request.loadOptions);
                        return Results.Ok(data);
                    }

                    // A body whose loadOptions is null gets the unshaped query response.
                    return Results.Ok(response);
                })
            .RequireAuthorization()
            .WithName("GetAllBankAccounts")
            .WithTags("BankAccount")
            .Produces(StatusCodes.Status200OK)
            .ProducesProblem(StatusCodes.Status400BadRequest)
            .ProducesProblem(StatusCodes.Status500InternalServerError)
            .WithApiVersionSet(app.NewApiVersionSet().HasApiVersion(1).Build())
            .MapToApiVersion(1);
    }
}
