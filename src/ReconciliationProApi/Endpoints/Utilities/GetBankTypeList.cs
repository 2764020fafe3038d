/*
 * Maps a version 1 POST route, open only to authorized callers, that loads the full bank type list
 * through MediatR. When the body carries DevExtreme load options, the list is shaped in memory by
 * DataSourceLoader; otherwise the handler's reply goes back unchanged.
 */
using Application.Handlers.Queries.Bank;

using Asp.Versioning.Conventions;

using DevExtreme.AspNet.Data;

using MediatR;

using Microsoft.AspNetCore.Mvc;
using Web.Api.Endpoints;

namespace ReconciliationProApi.Endpoints.Utilities;

internal sealed class GetBankTypeList : IEndpoint
{
    public void MapEndpoint(IEndpointRouteBuilder app)
    {
        var versionSet = app.NewApiVersionSet().HasApiVersion(1).Build();

        app.MapPost("api/v{version:apiVersion}/Utilities/get-bank-Type-list", async ([FromBody] Application.Models.LoadOptionDto request,
                                                              ISender sender,
                                                              CancellationToken cancellationToken) =>
        {
            // The query takes no parameters, so each call fetches the whole list whatever the load
            // options ask for.
            var query = new GetBankTypeListQuery();
            
            var response = await sender.Send(query, cancellationToken);


            if (request.loadOptions is not null)
            {
                // Any key sent by the client is overwritten, so the loader always keys items by
                // Code.
                request.loadOptions.PrimaryKey = new[] { "Code" };
                var result = DataSourceLoader.Load(response.Data.OrderBy(x=>x.Code), request.loadOptions);
                return Results.Ok(result);
            }

            // Without load options, the client receives the handler's whole response object
            // instead of a loader result.
            return Results.Ok(response);
        }).RequireAuthorization()
             .WithName("GetBankTypeList")
             .WithTags("Utilities")
             .Produces(StatusCodes.Status200OK)
             .ProducesProblem(StatusCodes.Status400BadRequest)
             .ProducesProblem(StatusCodes.Status500InternalServerError)
             .WithApiVersionSet(versionSet)
             .MapToApiVersion(1);
    }

}
