using Application.Abstractions.ExceptionHandlers;
using Application.Handlers.Commands.Permissions.DeletePermision;
using Asp.Versioning;
using MediatR;
using Web.Api.Extensions;

namespace Web.Api.Endpoints.Auth;

internal sealed class DeletePermission : IEndpoint
{
    public record Request(string PermissionId);
    public void MapEndpoint(IEndpointRouteBuilder app)
    {
        app.MapPost("api/v{version:apiVersion}/delete-permission", async (Request request, ISender sender, CancellationToken cancellationToken) =>
        {
            DeletePermissionCommand command = new(request.PermissionId);
            var result = await sender.Send(command, cancellationToken);
            return result.MatchWithValue(
                id => Results.Ok(id),
                _ => CustomResults.Problem(result)
            );
        })
        .WithName("DeletePermission")
        .WithTags("UserAuth")
        .Produces(StatusCodes.Status200OK)
        .ProducesProblem(StatusCodes.Status400BadRequest)
        .ProducesProblem(StatusCodes.Status500InternalServerError)
         .RequireAuthorization()
         .WithApiVersionSet(app.NewApiVersionSet().HasApiVersion(new ApiVersion(1)).Build())
         .MapToApiVersion(new ApiVersion(1));
    }
}
