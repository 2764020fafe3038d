/*
 * Maps an authorized POST, accepted only for API version 1, that wraps the body's PayerUtin in a
 * GetPasswordCommand and sends it through MediatR. A success value is returned with 200 OK. Any
 * failure becomes a problem response.
 */
using Application.Abstractions.ExceptionHandlers;
using Application.Handlers.Commands.Users.GetPassword;
using MediatR;
using System.Security.Claims;
using Web.Api.Extensions;

namespace Web.Api.Endpoints.Users;

internal sealed class GenerateClientSecretKey : IEndpoint
{
    public void MapEndpoint(IEndpointRouteBuilder app)
    {
        app.MapPost("api/v{version:apiVersion}/users/generate-client-secret-key", async (
            GetPasswordRequest request,
            ISender sender,
            CancellationToken cancellationToken) =>
        {

            var command = new GetPasswordCommand(request.PayerUtin);
            var result = await sender.Send(command, cancellationToken);

            // The error lambda ignores its error argument and passes the whole result to
            // CustomResults.Problem, which builds the problem body from that result.
            return result.MatchWithValue(
                onValue: id => Results.Ok(id),
                onError: _ => CustomResults.Problem(result));

        }).WithTags(Tags.Users)
        .WithName("GenerateClientSecretKey")
        .Produces(StatusCodes.Status200OK)
        .ProducesProblem(StatusCodes.Status400BadRequest)
        .ProducesProblem(StatusCodes.Status500InternalServerError)
        .RequireAuthorization()
        .WithApiVersionSet(ApiVersionSetBuilder.NewApiVersionSet().HasApiVersion(1).Build())
        .MapToApiVersion(1);
    }
}
