using Application.Abstractions.ExceptionHandlers;
using Application.Handlers.Queries.Users.GetAllUser;
using MediatR;
using Web.Api.Extensions;

namespace Web.Api.Endpoints.Users;

internal sealed class GetAllAppUsers : IEndpoint
{
    public void MapEndpoint(IEndpointRouteBuilder app)
    {
        app.MapGet("api/v{version:apiVersion}/users/get-all-app-users", async (
            ISender sender,
            CancellationToken cancellationToken) =>
        {
            var result = await sender.Send(new GetAllAppUserQuery(), cancellationToken);

            return result.MatchWithValue(
                onValue: users => Results.Ok(users),
                onError: _ => CustomResults.Problem(result));

        }).WithName("GetAllAppUsers")
        .WithTags(Tags.Users)
        .RequireAuthorization()
        .Produces(StatusCodes.Status200OK)
        .ProducesProblem(StatusCodes.Status400BadRequest)
        .ProducesProblem(StatusCodes.Status500InternalServerError)
          .WithApiVersionSet(ApiVersionSetBuilder.NewApiVersionSet().HasApiVersion(1).Build())
        .MapToApiVersion(1);
    }
}
