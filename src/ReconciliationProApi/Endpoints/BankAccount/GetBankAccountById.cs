/*
 * Maps a version 1, authorization-required GET route that looks up one bank account by its numeric
 * id through MediatR and returns it, or 404 when nothing comes back.
 */
using Application.Handlers.Queries.BankAccounts;
using Asp.Versioning.Conventions;
using MediatR;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Web.Api.Endpoints;

namespace ReconciliationProApi.Endpoints.BankAccount;

internal sealed class GetBankAccountById : IEndpoint
{
    public void MapEndpoint(IEndpointRouteBuilder app)
    {
        // The :long constraint means a non-numeric segment such as "abc" matches no route at all,
        // so the handler never runs.
        app.MapGet("api/v{version:apiVersion}/BankAccount/Get-Bank-Account-By-Id/{accountId:long}",
                async (long accountId, ISender sender, CancellationToken cancellationToken) =>
                {
                    var request =  new GetBankAccountByIdQuery(AccountId: accountId);

                    var result = await sender.Send(request, cancellationToken);

                    // Here the handler's reply is used directly rather than through a result
                    // wrapper. A null reply is the only case that gives NotFound.
                    return result is null ? Results.NotFound() : Results.Ok(result);
                }).RequireAuthorization()
            .WithName("GetBankAccountById")
            .WithTags("BankAccount")
            .Produces<Domain.Application.Entities.Banking.BankAccount>()
            .ProducesProblem(StatusCodes.Status400BadRequest)
            .ProducesProblem(StatusCodes.Status500InternalServerError)
            .WithApiVersionSet(app.NewApiVersionSet().HasApiVersion(1).Build())
            .MapToApiVersion(1);
    } 
}
