/*
 * Maps an authorized GET, accepted only for API version 1, that takes a userId Guid and sends a
 * GetUserByIdQuery for it through MediatR. It returns the found value with 200 OK, or a problem
 * response built from the failed result.
 */
using Application.Abstractions.ExceptionHandlers;
using DevExtreme.AspNet.Data;
using MediatR;
using Web.Api.Extensions;

namespace Web.Api.Endpoints.Users;

internal sealed class GetById : IEndpoint
{
    public void MapEndpoint(IEndpointRouteBuilder app)
    {
        // userId is not in the route template, so the minimal API binds it from the query string.
        // A value that is not a Guid is rejected before the handler runs.
        app.MapGet("api/v{version:apiVersion}/users/get-user-by-userId", async (
            Guid userId,
            ISender sender,
            CancellationToken cancellationToken) =>
        {
            var query = new Application.Handlers.Queries.Users.GetById.GetUserByIdQuery(userId);

            var result = await sender.Send(query, cancellationToken);

            return result.MatchWithValue(
                onValue: id => Results.Ok(id),
                onError: _ => CustomResults.Problem(result));

        }).WithName("GetUserById")

        .WithTags(Tags.Users)
        .RequireAuthorization()
        .Produces(StatusCodes.Status200OK)
        .ProducesProblem(StatusCodes.Status400BadRequest)
        .ProducesProblem(StatusCodes.Status500InternalServerError)
          .WithApiVersionSet(ApiVersionSetBuilder.NewApiVersionSet().HasApiVersion(1).Build())
        .MapToApiVersion(1);
    }
}
