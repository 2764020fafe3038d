/*
 * Maps a version 1, authorization-required GET route that builds a GetPermissionQuery for one
 * user, sends it through MediatR and returns either the value or a problem response.
 */
using System.Collections.Generic;
using System.Threading;
using Application.Abstractions.ExceptionHandlers;
using Application.Handlers.Queries.Permission;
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

public class GetPermissions : IEndpoint
{
    public void MapEndpoint(IEndpointRouteBuilder app)
    {
        // userId is not part of the route template, so it is bound from the query string, for
        // example ?userId=abc.
        app.MapGet("api/v{version:apiVersion}/users/get-user-permissions",
                async (string userId, ISender sender, CancellationToken cancellationToken) =>
                {
                    // The query is filled through an object initializer rather than a constructor,
                    // so UserId is the only field set here.
                    var request = new GetPermissionQuery()
                    {
                        UserId = userId
                    };
                    var result = await sender.Send(request, cancellationToken);

                    // Unlike the role endpoint, the whole success value is returned without
                    // unwrapping a Data member.
                    return result.MatchWithValue(
                        id => Results.Ok(id),
                        _ => CustomResults.Problem(result));
                })
            .RequireAuthorization()
            .WithName("GetUserPermissions")
            .WithTags("UserAuth")
            .Produces<List<MenuSetup>>()
            .ProducesProblem(StatusCodes.Status400BadRequest)
            .ProducesProblem(StatusCodes.Status500InternalServerError)
            .WithApiVersionSet(app.NewApiVersionSet().HasApiVersion(1).Build())
            .MapToApiVersion(1);
    }
}
