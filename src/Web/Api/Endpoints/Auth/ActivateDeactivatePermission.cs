/*
 * Maps an authenticated, version 1 POST endpoint that sets a permission active or inactive. It
 * binds the JSON body, wraps it in an ActivateDeactivatePermissionCommand and dispatches it
 * through MediatR's ISender. It returns 200 with the handler's value, or a problem response built
 * from the failed result.
 */
using Application.Abstractions.ExceptionHandlers;
using Application.Handlers.Commands.Permissions.ActivateDeactivatePermissions;
using Asp.Versioning;
using Asp.Versioning.Builder;
using Asp.Versioning.Conventions;
using MediatR;
using Web.Api.Extensions;

namespace Web.Api.Endpoints.Auth;

internal sealed class ActivateDeactivatePermission : IEndpoint
{
    /// <summary>
    /// IsActive gives the new state for the permission identified by PermissionId.
    /// </summary>
    public record Request(bool IsActive, string PermissionId);
    public void MapEndpoint(IEndpointRouteBuilder app)
    {
        app.MapPost("api/v{version:apiVersion}/activate-deactivate-permision", async (Request request, ISender sender, CancellationToken cancellationToken) =>
        {
            ActivateDeactivatePermissionCommand command = new(request.IsActive, request.PermissionId);
            var result = await sender.Send(command, cancellationToken);
            // On failure the lambda ignores its error argument and passes the whole result to
            // CustomResults.Problem.
            return result.MatchWithValue(
                id => Results.Ok(id),
                _ => CustomResults.Problem(result)
            );
        })
        .WithName("ActivateDeactivatePermission")
        .WithTags("UserAuth")
        .Produces(StatusCodes.Status200OK)
        .ProducesProblem(StatusCodes.Status400BadRequest)
        .ProducesProblem(StatusCodes.Status500InternalServerError)
         .RequireAuthorization()
         .WithApiVersionSet(app.NewApiVersionSet().HasApiVersion(new ApiVersion(1)).Build())
         .MapToApiVersion(new ApiVersion(1));
    }
}
