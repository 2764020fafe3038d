/*
 * Maps an authorized, version-1 POST endpoint that binds a CreateBankAccountDto from the request,
 * wraps it in a CreateBankAccountCommand and sends it through MediatR's ISender, then returns the
 * handler's result with status 200.
 */
using Application.Handlers.Commands.BankAccount;
using Asp.Versioning.Conventions;
using Domain.External.Dtos.BankAccount;
using MediatR;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Web.Api.Endpoints;

namespace ReconciliationProApi.Endpoints.BankAccount;

/// <summary>
/// Implements IEndpoint, so the route exists only after MapEndpoint has run against a route
/// builder.
/// </summary>
internal sealed class CreateBankAccount : IEndpoint
{
    public void MapEndpoint(IEndpointRouteBuilder app)
    {
        app.MapPost("api/v{version:apiVersion}/BankAccount/Create-Bank-Account",
                async (CreateBankAccountDto dto, ISender sender, CancellationToken cancellationToken) =>
                {
                    var request = new CreateBankAccountCommand(dto);
                    // Passing the request's cancellation token lets the handler see when the
                    // caller aborts.
                    var response = await sender.Send(request, cancellationToken);
                    // Returns the handler's result as-is with 200, because this lambda has no
                    // branch that turns it into a 400 or 404.
                    return Results.Ok(response);
                })
            .RequireAuthorization()
            .WithName("CreateBankAccount")
            .WithTags("BankAccount")
            .Produces(StatusCodes.Status200OK)
            .ProducesProblem(StatusCodes.Status400BadRequest)
            .ProducesProblem(StatusCodes.Status500InternalServerError)
            .WithApiVersionSet(app.NewApiVersionSet().HasApiVersion(1).Build())
            .MapToApiVersion(1);
    }
}
