/*
 * Maps a version-1 POST route that turns a role id from the JSON body into a delete-role command
 * and sends it through MediatR. It answers 200 OK with the returned MessageClass, or a problem
 * response built from the errors.
 */
using Application.Handlers.Commands.Roles.DeleteRole;
using Asp.Versioning.Builder;
using Asp.Versioning.Conventions;
using Application.Abstractions.ExceptionHandlers;
using ErrorOr;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Web.Api.Endpoints;
using Web.Api.Extensions;

namespace ReconciliationProApi.Endpoints.Role;

internal sealed class DeleteRole : IEndpoint
{

    public void MapEndpoint(IEndpointRouteBuilder app)
    {
        // RequireAuthorization below means requests without an authorized user are rejected before
        // this handler runs.
        app.MapPost("api/v{version:apiVersion}/delete-role", async (
                Request request, ISender sender, CancellationToken cancellationToken) =>
            {
                var query = new DeleteRoleCommand(request.RoleId);
                ErrorOr<SharedKernel.MessageClass> result = await sender.Send(query, cancellationToken);
                return result.MatchWithValue(id => Results.Ok(id),
                                                   _ => CustomResults.Problem(result));
            })
            .RequireAuthorization()
            .WithName("DeleteRole")
            .WithTags("UserRole")
            .Produces(StatusCodes.Status200OK)
            .ProducesProblem(StatusCodes.Status400BadRequest)
            .ProducesProblem(StatusCodes.Status500InternalServerError)
            .WithApiVersionSet(app.NewApiVersionSet().HasApiVersion(1).Build())
            .MapToApiVersion(1);
    }

    /// <summary>
    /// Bound from the JSON request body; RoleId is handed to the command unchanged, with no checks
    /// in this endpoint.
    /// </summary>
    public sealed record Request(string RoleId);
}
