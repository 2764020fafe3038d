/*
 * Maps an authorized POST that fetches every user profile through a parameterless MediatR query.
 * When the body carries DevExtreme load options, DataSourceLoader filters, sorts and pages the
 * returned queryable before it is sent. Without load options the response wrapper is returned
 * unshaped, and errors become problem responses.
 */
using Application.Abstractions.ExceptionHandlers;
using Application.Helper;
using Application.Models;
using DevExtreme.AspNet.Data;
using ErrorOr;
using MediatR;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using System.Security.Claims;

namespace Web.Api.Endpoints.Users;

internal sealed class GetAllUsers : IEndpoint
{
    public void MapEndpoint(IEndpointRouteBuilder app)
    {
        app.MapPost("api/v{version:apiVersion}/users/get-all-users", async (
            [FromBody] LoadOptionDto request,
            ISender sender,
            CancellationToken cancellationToken) =>
        {
            var query = new Application.Handlers.Queries.Users.GetAllUser.GetAllUserQuery();

            ErrorOr<Response<IQueryable<Domain.Models.UserProfile>>> result = await sender.Send(query, cancellationToken);

            return result.Match(
                    response =>
                    {
                        // A null body or null loadOptions skips the shaping, so the whole user set
                        // is returned unpaged.
                        if (request?.loadOptions != null)
                        {
                            // This replaces any key the client sent, so the loader always treats
                            // Id as the primary key.
                            request.loadOptions.PrimaryKey = new[] { "Id" };
                            var loadResult = DataSourceLoader.Load(response.Data.OrderBy(x => x.Id), request.loadOptions);
                            return Results.Ok(loadResult);
                        }
                        return Results.Ok(response);
                    },
                    errors => CustomResults.Problem((ErrorOr<Success>)errors)
                );

        }).WithTags(Tags.Users)
        .RequireAuthorization()
        .WithName("GetAllUsers")
        .Produces(StatusCodes.Status200OK)
        .ProducesProblem(StatusCodes.Status400BadRequest)
        .ProducesProblem(StatusCodes.Status500InternalServerError)
        .WithApiVersionSet(ApiVersionSetBuilder.NewApiVersionSet().HasApiVersion(1).Build())
        .MapToApiVersion(1);
    }
}
