/*
 * Exposes a version-1 POST route that turns a JSON body holding a role name into a
 * CreateRoleCommand, sends it through MediatR and maps the outcome to a response. A successful
 * result yields a 200 whose body is the returned id. A failed one becomes a problem response.
 * Callers must be authenticated.
 */
using Application.Abstractions.ExceptionHandlers;
using Application.Handlers.Commands.Roles.CreateRole;
using MediatR;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using SharedKernel;
using Web.Api.Endpoints;
using Web.Api.Extensions;
using Web.Api.Infrastructure;

namespace ReconciliationProApi.Endpoints.Role
{
    internal sealed class CreateRole : IEndpoint
    {
        /// <summary>
        /// Body shape bound from JSON; only the role name is read, and other fields sent by the
        /// client are ignored during binding.
        /// </summary>
        public sealed record Request(string RoleName);

        public void MapEndpoint(IEndpointRouteBuilder app)
        {
            // Only version 1 is declared, so the {version:apiVersion} route segment must resolve
            // to 1 for this handler to match.
            var versionSet = app.NewApiVersionSet()
                .HasApiVersion(new Asp.Versioning.ApiVersion(1))
                .Build();

            app.MapPost("api/v{version:apiVersion}/create-role", async (CreateRole.Request request, ISender sender, CancellationToken cancellationToken) =>
            {

                CreateRoleCommand command = new(request.RoleName);

                var result = await sender.Send(command, cancellationToken);

                // The first lambda handles the success value. On failure the whole result, not the
                // error argument, is passed to CustomResults.Problem.
                return result.MatchWithValue(
                    id => Results.Ok(id),
                    error => CustomResults.Problem(result));
            }).WithName(nameof(CreateRole))
            .WithTags(Tags.UserRole)
            .Produces<MessageClass>(StatusCodes.Status200OK)
            .ProducesProblem(StatusCodes.Status400BadRequest)
            .ProducesProblem(StatusCodes.Status500InternalServerError)
            .RequireAuthorization()
            .WithApiVersionSet(versionSet)
            .MapToApiVersion(1);
        }


    }
}
