/*
 * Maps a version-1 POST route that reads a role id and a new role name from the JSON body and
 * sends them as an update-role command through MediatR. It returns 200 OK with the resulting
 * MessageClass, or a problem response built from the errors.
 */
using Application.Abstractions.ExceptionHandlers;
using Application.Handlers.Commands.Roles.UpdateRole;
using Asp.Versioning.Builder;
using Asp.Versioning.Conventions;
using ErrorOr;
using MediatR;
using Microsoft.AspNetCore.Http.HttpResults;
using SharedKernel;
using Web.Api.Endpoints;
using Web.Api.Extensions;

namespace ReconciliationProApi.Endpoints.Role;

internal sealed class UpdateRole : IEndpoint
{

    public void MapEndpoint(IEndpointRouteBuilder app)
    {
        // The {version:apiVersion} segment, the version set declaring version 1 and
        // MapToApiVersion(1) together mean only paths such as api/v1/update-role reach this
        // handler.
        app.MapPost("api/v{version:apiVersion}/update-role", async (
                Request request, ISender sender, CancellationToken cancellationToken) =>
            {
                var query = new UpdateRoleCommand(request.RoleId, request.RoleName);
                ErrorOr<MessageClass> result = await sender.Send(query, cancellationToken);
                return result.MatchWithValue(id => Results.Ok(id),
                                                   _ => CustomResults.Problem(result));
            })
            .WithName("updateRole")
            .WithTags("UserRole")
            .Produces(StatusCodes.Status200OK)
            .ProducesProblem(StatusCodes.Status400BadRequest)
            .ProducesProblem(StatusCodes.Status500InternalServerError)
             .RequireAuthorization()
            .WithApiVersionSet(app.NewApiVersionSet().HasApiVersion(1).Build())
            .MapToApiVersion(1);
    }

    public sealed record Request(string RoleId, string RoleName);
}
