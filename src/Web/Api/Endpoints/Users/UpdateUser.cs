/*
 * Maps an authenticated, version 1 POST endpoint that updates a user profile. It builds an
 * UpdateUserProfileCommand from the body's email, names and role id, and sends it through
 * MediatR's ISender. It returns 200 with the handler's value, or a problem response built from the
 * failed result.
 */
using Application.Abstractions.ExceptionHandlers;
using Application.Handlers.Commands.Users.Register;
using Asp.Versioning;
using Asp.Versioning.Builder;
using Asp.Versioning.Conventions;
using MediatR;
using Web.Api.Extensions;
namespace Web.Api.Endpoints.Users;

public class UpdateUser : IEndpoint
{
    public record Request(string Email, string FirstName, string LastName, string RoleId);
    public void MapEndpoint(IEndpointRouteBuilder app)
    {
        // Because RequireAuthorization is chained below, requests without an authenticated user
        // are rejected before this lambda runs.
        app.MapPost("api/v{version:apiVersion}/users/update-user-profile", async (Request request, ISender sender, CancellationToken cancellationToken) =>
        {
            UpdateUserProfileCommand command = new(request.Email, request.FirstName, request.LastName, request.RoleId);
            var result = await sender.Send(command, cancellationToken);
            // On success the handler's value is serialized unchanged into the 200 body, and on
            // failure the full result goes to CustomResults.Problem.
            return result.MatchWithValue(
                id => Results.Ok(id),
                _ => CustomResults.Problem(result)
            );
        })
        .WithName("UpdateUserProfile")
        .WithTags("Users")
        .Produces(StatusCodes.Status200OK)
        .ProducesProblem(StatusCodes.Status400BadRequest)
        .ProducesProblem(StatusCodes.Status500InternalServerError)
        .RequireAuthorization()
         .WithApiVersionSet(app.NewApiVersionSet().HasApiVersion(new ApiVersion(1)).Build())
         .MapToApiVersion(new ApiVersion(1));
    }
}
