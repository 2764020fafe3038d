/*
 * Accepts a CreateReconcilePeriodDto in the POST body, wraps it in a CreateReconcilePeriodCommand
 * and sends it through MediatR. The handler's result is then packaged by ApiResults.Success with a
 * fixed confirmation message. Only authenticated callers on API version 1 reach it.
 */
using Application.Handlers.Commands.Periods;
using Asp.Versioning.Conventions;
using Domain.External.Dtos.Periods;
using Domain.Models;
using MediatR;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using SharedKernel;
using System.Diagnostics.CodeAnalysis;
using Web.Api.Endpoints;
using ILogger = Serilog.ILogger;

namespace ReconciliationProApi.Endpoints.Periods;

internal sealed class CreatePeriod : IEndpoint
{

    public void MapEndpoint(IEndpointRouteBuilder app)
    {
        app.MapPost("api/v{version:apiVersion}/ReconcilePeriod/Create-Reconcile-Period", async (
        CreateReconcilePeriodDto request,
        ISender sender,
        CancellationToken cancellationToken) =>
        {

            var response = await sender.Send(new CreateReconcilePeriodCommand(request), cancellationToken);
            // Unlike the bank statement endpoints, the handler's result is not returned bare: it
            // and the message are passed to ApiResults.Success, and that return value is what the
            // 200 response carries.
            return Results.Ok(ApiResults.Success(response, "Reconcile Period created successfully"));

        })
        .RequireAuthorization()
        .WithName("CreatePeriod")
        .WithTags("ReconcilePeriod")
        .Produces(StatusCodes.Status200OK)
        .ProducesProblem(StatusCodes.Status400BadRequest)
        .ProducesProblem(StatusCodes.Status500InternalServerError)
        .WithApiVersionSet(app.NewApiVersionSet().HasApiVersion(1).Build())
        .MapToApiVersion(1);
    }
}
