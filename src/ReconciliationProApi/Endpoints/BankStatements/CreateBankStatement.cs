/*
 * Exposes a versioned HTTP POST that binds a CreateBankStatementCommand from the request body and
 * dispatches it through MediatR's ISender to its handler. Whatever the handler returns is sent
 * back with status 200. The route requires an authenticated caller and is mapped only under API
 * version 1.
 */
using Asp.Versioning.Builder;
using Asp.Versioning.Conventions;
using Domain.Models;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using SharedKernel;
using Web.Api.Endpoints;
using Application.Handlers.Commands.BankStatements;
using Application.Handlers.Queries.BankStatements;


namespace ReconciliationProApi.Endpoints.BankStatements;

internal sealed class CreateBankStatement : IEndpoint
{
    public void MapEndpoint(IEndpointRouteBuilder app)
    {
        app.MapPost("/api/v{version:apiVersion}/BankStatement/Create-Bank Statement", async (
        CreateBankStatementCommand command,
        ISender sender,
        CancellationToken cancellationToken) =>
        {
            // The request's cancellation token is forwarded, so an aborted call can stop the
            // handler's work.
            var response = await sender.Send(command, cancellationToken);
            return Results.Ok(response);
        })
        .RequireAuthorization()
        .WithName("CreateBankStatement")
        .WithTags("BankStatements")
        .Produces(StatusCodes.Status200OK)
        .ProducesProblem(StatusCodes.Status400BadRequest)
        .ProducesProblem(StatusCodes.Status500InternalServerError)
        .WithApiVersionSet(app.NewApiVersionSet().HasApiVersion(1).Build())
        .MapToApiVersion(1);
    }
}
