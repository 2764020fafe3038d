/*
 * Maps an authorized GET under API version 1 that takes the email from the query string and sends
 * a GetUserByEmailQuery through MediatR. It answers 200 with the handler's value, or a problem
 * response built from the ErrorOr result when that result holds errors.
 */
using Application.Abstractions.ExceptionHandlers;
using Application.Handlers.Queries.Users.GetByEmail;
using MediatR;
using Web.Api.Extensions;

namespace Web.Api.Endpoints.Users;

internal sealed class GetByEmail : IEndpoint
{
    public void MapEndpoint(IEndpointRouteBuilder app)
    {
        app.MapGet("api/v{version:apiVersion}/users/get-user-by-email", async (
            string email,
            ISender sender,
            CancellationToken cancellationToken) =>
        {
            var query = new GetUserByEmailQuery(email);

            var result = await sender.Send(query, cancellationToken);

            // The error list handed to onError is ignored, and CustomResults.Problem receives the
            // whole result instead.
            return result.MatchWithValue(
                onValue: id => Results.Ok(id),
                onError: _ => CustomResults.Problem(result));

        }).WithName("GetUserByEmail")
        .WithTags(Tags.Users)
        .RequireAuthorization()
        .Produces(StatusCodes.Status200OK)
        .ProducesProblem(StatusCodes.Status400BadRequest)
        .ProducesProblem(StatusCodes.Status500InternalServerError)
          .WithApiVersionSet(ApiVersionSetBuilder.NewApiVersionSet().HasApiVersion(1).Build())
        .MapToApiVersion(1);
    }
}
