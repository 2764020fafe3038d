/*
 * Serves a version-1 POST route that loads every transaction definition through MediatR. When the
 * body carries DevExtreme load options, it applies them in memory before replying. Without load
 * options, the handler's full response is returned unchanged.
 */
using Application.Handlers.Queries.Transaction.GetAll;
using Application.Models;
using Domain.External.Dtos.Transaction;
using DevExtreme.AspNet.Data;
using MediatR;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Web.Api.Endpoints;
using Web.Api.Infrastructure;
using Microsoft.AspNetCore.Mvc;

namespace ReconciliationProApi.Endpoints.Transaction;

internal sealed class GetAll : IEndpoint
{
    public void MapEndpoint(IEndpointRouteBuilder app)
    {
        var versionSet = app.NewApiVersionSet()
       .HasApiVersion(new Asp.Versioning.ApiVersion(1))
       .Build();

        app.MapPost("api/v{version:apiVersion}/Transaction/Get-All-Transaction-Lists", async (
       ISender sender,
       [FromBody] LoadOptionDto request,
       CancellationToken cancellationToken) =>
        {
            //here we will keep the response of the transaction list
            GetTransactionDefinitionsQuery query = new();

            // The query takes no parameters, so the complete list is fetched first and any
            // filtering, sorting or paging from the load options happens afterwards in memory.
            var result = await sender.Send(query, cancellationToken);
            if (request.loadOptions is not null)
            {
                //here we are setting the primary key of the result table 
                request.loadOptions.PrimaryKey = new[] { "TransID" };
                // Ordering by TransID gives paging a stable base order when the client sends no
                // sort; DataSourceLoader then applies the client's filter, sort, skip and take to
                // this sequence.
                var data = DataSourceLoader.Load(result.Data.OrderBy(x => x.TransID), request.loadOptions);
                return Results.Ok(data);

            }

            // Reached only when loadOptions is null, so clients get the handler's wrapper here but
            // a load result above.
            return Results.Ok(result);
        }).WithName(nameof(GetAll))
       .WithTags(Tags.Transaction)
       .Produces<Application.Helper.Response<IReadOnlyList<TransactionDefinitionDto>>>(StatusCodes.Status200OK)
       .ProducesProblem(StatusCodes.Status400BadRequest)
       .ProducesProblem(StatusCodes.Status500InternalServerError)
       .WithApiVersionSet(versionSet)
       .MapToApiVersion(1).RequireAuthorization();
    }
}
