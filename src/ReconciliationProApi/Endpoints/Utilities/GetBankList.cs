/*
 * Registers an authorized, version-1 POST endpoint that fetches the bank list through MediatR.
 * When the request carries DevExtreme load options, DataSourceLoader shapes the list; otherwise
 * the raw query result is returned.
 */
using Application.Handlers.Queries.Bank;
using Application.Models;
using Asp.Versioning;
using DevExtreme.AspNet.Data;
using DevExtreme.AspNet.Data.ResponseModel;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Web.Api.Endpoints;
using Web.Api.Infrastructure;

namespace ReconciliationProApi.Endpoints.Utilities;

internal sealed class GetBankList : IEndpoint
{
    public void MapEndpoint(IEndpointRouteBuilder app)
    {
        app.MapPost("api/v{version:apiVersion}/Utilities/get-bank-list", async ([FromBody] LoadOptionDto request, ISender sender, CancellationToken cancellationToken) =>
        {
            GetBankListQuery query = new();
            // The full bank list is fetched first, and any filtering or paging runs in memory
            // afterwards.
            var result = await sender.Send(query, cancellationToken);
            if (request.loadOptions != null)
            {
                // This replaces any primary key the client sent with BankCode.
                request.loadOptions.PrimaryKey = ["BankCode"];
                // Ordering by BankCode gives the loader a stable base order before it applies the
                // client's sort, filter and paging.
                LoadResult loadResult = DataSourceLoader.Load(result.Data.OrderBy(x=>x.BankCode), request.loadOptions);
                return Results.Ok(loadResult);
            }
            // Without load options the whole query result is returned, so the response has a
            // different shape from a LoadResult.
            return Results.Ok(result);
        })
.WithName(nameof(GetBankList))
.WithTags("Utilities")
.ProducesProblem(StatusCodes.Status400BadRequest)
.ProducesProblem(StatusCodes.Status500InternalServerError)
.Produces(StatusCodes.Status200OK)
.RequireAuthorization()
.WithApiVersionSet(app.NewApiVersionSet().HasApiVersion(new ApiVersion(1)).Build())
.MapToApiVersion(1);
    }
}
