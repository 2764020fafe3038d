using Application.Abstractions.ExceptionHandlers;
using Application.Handlers.Commands.Permissions.UpdatePermission;
using Asp.Versioning;
using MediatR;
using Web.Api.Extensions;

namespace Web.Api.Endpoints.Auth;

internal sealed class UpdatePermission : IEndpoint
{
    public void MapEndpoint(IEndpointRouteBuilder app)
    {
        app.MapPost("api/v{version:apiVersion}/update-permission", async (UpdatePermissionCommand command, ISender sender, CancellationToken cancellationToken) =>
        {
            var result = await sender.Send(command, cancellationToken);
            return result.MatchWithValue(
                id => Results.Ok(id),
                _ => CustomResults.Problem(result)
            );
        })
        .WithName("UpdatePermission")
        .WithTags("UserAuth")
        .Produces(StatusCodes.Status200OK)
        .ProducesProblem(StatusCodes.Status400BadRequest)
        .ProducesProblem(StatusCodes.Status500InternalServerError)
         .RequireAuthorization()
         .WithApiVersionSet(app.NewApiVersionSet().HasApiVersion(new ApiVersion(1)).Build())
         .MapToApiVersion(new ApiVersion(1));
    }
}
