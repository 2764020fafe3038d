/*
 * Maps a POST under API version 1, with no RequireAuthorization of its own, that reads the token
 * and both passwords from the JSON body. It forwards them as a ResetPasswordCommand through
 * MediatR and answers 200 with the handler's value, or a problem response from the ErrorOr result.
 */
using Application.Abstractions.ExceptionHandlers;
using Application.Handlers.Commands.Users.ResetPassword;
using Asp.Versioning;
using MediatR;
using Web.Api.Extensions;
namespace Web.Api.Endpoints.Users;

internal sealed class ResetPassword : IEndpoint
{
    /// <summary>
    /// Body of the request. The endpoint passes both password fields on unchanged and compares
    /// nothing itself.
    /// </summary>
    public record Request(string VerificationToken, string NewPassword, string ConfirmPassword);
    public void MapEndpoint(IEndpointRouteBuilder app)
    {
        app.MapPost("api/v{version:apiVersion}/users/reset-password", async (Request request, ISender sender, CancellationToken cancellationToken) =>
        {
            ResetPasswordCommand command = new(request.VerificationToken, request.NewPassword, request.ConfirmPassword);
            var result = await sender.Send(command, cancellationToken);
            return result.MatchWithValue(
                id => Results.Ok(id),
                _ => CustomResults.Problem(result)
            );
        })
        .WithName("ResetPassword")
        .WithTags("Users")
        .Produces(StatusCodes.Status200OK)
        .ProducesProblem(StatusCodes.Status400BadRequest)
        .ProducesProblem(StatusCodes.Status500InternalServerError)
         .WithApiVersionSet(app.NewApiVersionSet().HasApiVersion(new ApiVersion(1)).Build())
         .MapToApiVersion(new ApiVersion(1));
    }
}
