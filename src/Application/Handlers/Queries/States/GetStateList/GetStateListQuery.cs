/*
 * Fetches the state list over HTTP through the generic client service and returns it as ErrorOr. A
 * call that returns states yields the list. A null or empty reply becomes a not-found error, and
 * an exception inside the try block becomes an error that carries the exception text.
 */
using SharedKernel.Helpers.GenericHttpClientService;
namespace Application.Handlers.Queries.States.GetStateList;
using Application.Abstractions.Messaging;
using Azure;
using Domain.External.Dtos.States;
using ErrorOr;
using SharedKernel.Errors;
using System;

public sealed record GetStateListQuery() : IQuery<List<StateDto>>;
internal sealed class GetStateListQueryHandler : IQueryHandler<GetStateListQuery, List<StateDto>>
{
    private IGenericHttpClientHandlerService _httpClientHandlerService;

    public  GetStateListQueryHandler(IGenericHttpClientHandlerService _httpClientHandlerService)
    {
        this._httpClientHandlerService = _httpClientHandlerService;
    }

    public async Task<ErrorOr<List<StateDto>>> Handle(GetStateListQuery query, CancellationToken cancellationToken)
    {
        try
        {
            var states = await _httpClientHandlerService.GetAsync<List<StateDto>>("/api/v1/PayerRegistration/get-state-lists", string.Empty, null);

            // Null and empty replies are treated alike, so the caller cannot tell them apart.
            if (states == null || !states.Any())
            {
                return Common.NotFound("State", "No state found");
            }

            return states;
        }
        catch (RequestFailedException ex)
        {
            // Both catch blocks build the same error, and ex.ToString() includes the stack trace
            // along with the message.
            return Infrastructure.DatabaseError("Failed to process request GetStateList", ex.ToString());
        }
        catch (Exception ex)
        {
            return Infrastructure.DatabaseError("Failed to process request GetStateList", ex.ToString());
            
        }
    }
}
