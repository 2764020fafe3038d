/*
 * Maps a version-1 POST route that takes no request body, sends a get-all-roles query through
 * MediatR and returns the roles as JSON. When the query yields errors, it returns a problem
 * response instead.
 */
using Application.Abstractions.ExceptionHandlers;
using Application.Handlers.Queries.Users.GetRole;
using Asp.Versioning.Builder;
using Asp.Versioning.Conventions;
using ErrorOr;
using MediatR;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Identity;
using Web.Api.Endpoints;
using Web.Api.Extensions;

namespace ReconciliationProApi.Endpoints.Role;

internal sealed class GetAllRoles : IEndpoint
{
    #region Implimentation
    public void MapEndpoint(IEndpointRouteBuilder app)
    {
        app.MapPost("api/v{version:apiVersion}/get-all-roles", async (ISender sender, CancellationToken cancellationToken) =>
            {
                var query = new GetAllRoleQuery();
                ErrorOr<Application.Helper.Response<IQueryable<IdentityRole>>> result = await sender.Send(query, cancellationToken);
                // Only the inner Data of the handler's Response wrapper is sent, so clients
                // receive a bare list of IdentityRole objects rather than the wrapper. The
                // IQueryable is enumerated when the response is serialized.
                return result.MatchWithValue(data => Results.Ok(data.Data),
                                                   _ => CustomResults.Problem(result));
            })
            .WithName("GetAllRoles")
            .WithTags("UserRole")
             .RequireAuthorization()
            .Produces(StatusCodes.Status200OK)
            .ProducesProblem(StatusCodes.Status400BadRequest)
            .ProducesProblem(StatusCodes.Status500InternalServerError)
            .WithApiVersionSet(app.NewApiVersionSet().HasApiVersion(1).Build())
            .MapToApiVersion(1);
    }
    #endregion
}
