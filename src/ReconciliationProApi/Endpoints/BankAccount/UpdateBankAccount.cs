/*
 * Maps a version 1, authorization-required POST route that wraps the JSON body in an
 * UpdateBankAccountCommand and sends it through MediatR.
 */
using Application.Handlers.Queries.BankAccounts;
using Asp.Versioning.Conventions;
using Domain.External.Dtos.BankAccount;
using MediatR;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using SharedKernel;
using Web.Api.Endpoints;

namespace ReconciliationProApi.Endpoints.BankAccount;

internal sealed class UpdateBankAccount : IEndpoint
{
    public void MapEndpoint(IEndpointRouteBuilder app)
    {
        app.MapPost("api/v{version:apiVersion}/BankAccount/Update-Bank-Account",
                async (UpdateBankAccountDto dto, ISender sender, CancellationToken cancellationToken) =>
                {
                    // The dto, bound from the request body, is passed to the command unchanged.
                    var request = new UpdateBankAccountCommand(dto);

                    var response = await sender.Send(request, cancellationToken);

                    // The reply is always returned with status 200, whatever it holds. Only an
                    // exception escaping the send produces another status.
                    return Results.Ok(response);

                }).RequireAuthorization()
            .WithName("UpdateBankAccount")
            .WithTags("BankAccount")
            .Produces<MessageClass>()
            .ProducesProblem(StatusCodes.Status400BadRequest)
            .ProducesProblem(StatusCodes.Status500InternalServerError)
            .WithApiVersionSet(app.NewApiVersionSet().HasApiVersion(1).Build())
            .MapToApiVersion(1);
    }
}
