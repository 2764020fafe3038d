/*
 * Serves the currency list through MediatR. The handler passes the cancellation token to the
 * currency repository and wraps the returned list in a successful Response.
 */
using Application.Abstractions.EntityRepositories.Currency;
using Domain.External.Dtos.Currency;
using MediatR;
using Application.Helper;

namespace Application.Handlers.Queries.Currency.CurrencyList;
public sealed record GetCurrencyListQuery() : IRequest<Response<IReadOnlyList<CurrencyDto>>>;

public sealed class GetCurrencyListQueryHandler : IRequestHandler<GetCurrencyListQuery, Response<IReadOnlyList<CurrencyDto>>>
{
    private readonly ICurrencyRepository _repository;

    public GetCurrencyListQueryHandler(ICurrencyRepository repository)
    {
        _repository = repository;
    }

    public async Task<Response<IReadOnlyList<CurrencyDto>>> Handle(GetCurrencyListQuery request, CancellationToken cancellationToken)
    {
        // There is no catch here, so a repository exception propagates to the MediatR caller
        // instead of becoming a failed Response.
        var data = await _repository.GetCurrenciesAsync(cancellationToken);
        return new Response<IReadOnlyList<CurrencyDto>>(data, success: true, message: "Currencies retrieved successfully");
    }
}
