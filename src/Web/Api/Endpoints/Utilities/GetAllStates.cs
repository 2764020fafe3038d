/*
 * Maps an authorized GET that fetches the state list through a parameterless MediatR query. It
 * applies the caller's DevExtreme load options to that list, so filtering, sorting and paging run
 * on the server. Failures from the query become problem responses, and only API version 1 is
 * accepted.
 */
using Application.Abstractions.ExceptionHandlers;
using Application.Handlers.Queries.States.GetStateList;
using DevExtreme.AspNet.Data;
using MediatR;
using SharedKernel.Helpers;
using Web.Api.Extensions;

namespace Web.Api.Endpoints.Utilities;

internal sealed class GetAllStates : IEndpoint
{
    public void MapEndpoint(IEndpointRouteBuilder app)
    {
        app.MapGet("api/v{version:apiVersion}/Utilities/get-state-list", async (
            DataSourceLoadOptions loadOptions,
            ISender sender,
            CancellationToken cancellationToken) =>
        {
            var query = new GetStateListQuery();

            var result = await sender.Send(query, cancellationToken);

            return result.MatchWithValue(
                onValue: data =>
                {
                    // Load runs only after the query succeeds, and the loader's result object is
                    // serialized rather than the raw list, so clients read the states through that
                    // result's shape.
                    return Results.Ok(DataSourceLoader.Load(data, loadOptions));
                },
                onError: _ =>
                {
                    return CustomResults.Problem(result);
                });

        }).WithName("GetStateList")
        .WithTags(Tags.Utilities)
        .RequireAuthorization()
        .Produces(StatusCodes.Status200OK)
        .ProducesProblem(StatusCodes.Status400BadRequest)
        .ProducesProblem(StatusCodes.Status500InternalServerError)
          .WithApiVersionSet(ApiVersionSetBuilder.NewApiVersionSet().HasApiVersion(1).Build())
        .MapToApiVersion(1);
    }
}
