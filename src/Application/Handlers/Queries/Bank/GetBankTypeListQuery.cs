/*
 * Defines a query with no parameters for the list of bank types, and a handler that reads the list
 * from the repository and wraps it in a response.
 */
using Application.Abstractions.EntityRepositories.Bank;
using Application.Helper;
using Domain.External.Dtos.Bank;
using MediatR;

namespace Application.Handlers.Queries.Bank;


public sealed record GetBankTypeListQuery : IRequest<Response<IReadOnlyList<BankTypeListDto>>>;

public sealed class GetBankTypeListQueryHandler : IRequestHandler<GetBankTypeListQuery, Response<IReadOnlyList<BankTypeListDto>>>
{
    private readonly IBankTypeListRepository _repository;

    public GetBankTypeListQueryHandler(IBankTypeListRepository repository) => _repository = repository;

    public async Task<Response<IReadOnlyList<BankTypeListDto>>> Handle(GetBankTypeListQuery request, CancellationToken cancellationToken)
    {
        var data = await _repository.GetBankTypeListsAsync(cancellationToken);
        // The response is always marked successful, so an empty list still comes back with success
        // set to true.
        return new(data, true, "Bank Type retrieved successfully");
    }
}
