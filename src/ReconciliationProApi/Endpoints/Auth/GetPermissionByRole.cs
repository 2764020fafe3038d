/*
 * Maps a version 1, authorization-required POST route that reads a role id from the query string,
 * wraps it in a GetPermisionByRoleQuery and sends it through MediatR. The handler's result is then
 * turned into a 200 body or a problem response.
 */
using Application.Abstractions.ExceptionHandlers;
using Application.Handlers.Queries.Permission;
using Application.Handlers.Queries.Users.GetPermisionByRole;
using Application.Helper;
using Asp.Versioning.Conventions;
using Domain.Application.Dtos;
using MediatR;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using SharedKernel;
using Web.Api.Endpoints;
using Web.Api.Extensions;

namespace ReconciliationProApi.Endpoints.Auth;

internal sealed class GetPermissionByRole : IEndpoint
{
    public void MapEndpoint(IEndpointRouteBuilder app)
    {
        // roleid is a plain string that does not appear in the route template, so minimal APIs
        // bind it from the query string even though the verb is POST.
        app.MapPost("api/v{version:apiVersion}/get-all-permissions",
                async (string roleid, ISender sender, CancellationToken cancellationToken) =>
                {
                    var request = new GetPermisionByRoleQuery(RoleId: roleid);

                    var result = await sender.Send(request, cancellationToken);

                    // On success only the Data member of the value is written as the 200 body. On
                    // failure the whole result goes to CustomResults.Problem.
                    return result.MatchWithValue(
                        data => Results.Ok(data.Data),
                        _ => CustomResults.Problem(result));
                })
            .RequireAuthorization()
            .WithName("GetPermisionsByRole")
            .WithTags("UserAuth")
            .Produces<Response<List<MenuSetup>>>()
            .ProducesProblem(StatusCodes.Status400BadRequest)
            .ProducesProblem(StatusCodes.Status500InternalServerError)
            .WithApiVersionSet(app.NewApiVersionSet().HasApiVersion(1).Build())
            .MapToApiVersion(1);
    }
}
