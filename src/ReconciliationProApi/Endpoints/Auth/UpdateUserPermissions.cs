/*
 * Maps a version 1, authorization-required POST route that takes a role id and a list of
 * permission ids, passes them to an UpdateRolePermissionsCommand through MediatR, and returns the
 * outcome as a 200 body or a problem response.
 */
using System.Collections.Generic;
using System.Threading;
using Application.Abstractions.ExceptionHandlers;
using Application.Handlers.Commands.Users.UpdateRolePermission;
using Asp.Versioning.Conventions;
using MediatR;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using SharedKernel;
using Web.Api.Endpoints;
using Web.Api.Extensions;

namespace ReconciliationProApi.Endpoints.Auth;

public class UpdateUserPermissions : IEndpoint
{
    /// <summary>
    /// Request is a complex type, so minimal APIs bind it from the JSON body, for example
    /// {"RoleId":"r1","PermissionIds":["p1","p2"]}.
    /// </summary>
    public sealed record Request(string RoleId, List<string> PermissionIds);   

    public void MapEndpoint(IEndpointRouteBuilder app)
    {
        app.MapPost("api/v{version:apiVersion}/update-role-permissions",
                async (Request request, ISender sender, CancellationToken cancellationToken) =>
                {
                    // The list is passed on exactly as received. An empty or missing PermissionIds
                    // is not checked here, so the command handler decides what it means.
                    var command = new UpdateRolePermissionsCommand(request.RoleId, request.PermissionIds);
                    var result = await sender.Send(command, cancellationToken);

                    // A failed result is handed whole to CustomResults.Problem.
                    return result.MatchWithValue(
                        id => Results.Ok(id),
                        _ => CustomResults.Problem(result));
                })
            .RequireAuthorization()
            .WithName("UpdateRolePermissions")
            .WithTags("UserAuth")
            .Produces<MessageClass>()
            .ProducesProblem(StatusCodes.Status400BadRequest)
            .ProducesProblem(StatusCodes.Status500InternalServerError)
            .WithApiVersionSet(app.NewApiVersionSet().HasApiVersion(1).Build())
            .MapToApiVersion(1);
    }
}
