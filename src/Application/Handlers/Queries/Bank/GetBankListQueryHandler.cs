/*
 * Answers a parameterless MediatR query for the bank list. The handler awaits the repository with
 * the caller's cancellation token and wraps the returned list in a Response marked successful.
 */
using Application.Abstractions.EntityRepositories.Bank;
using Domain.External.Dtos.Bank;
using MediatR;
using Application.Helper;

namespace Application.Handlers.Queries.Bank;
/// <summary>
/// Parameterless query answered from the bank list repository.
/// </summary>
public sealed record GetBankListQuery() : IRequest<Response<IReadOnlyList<BankListDto>>>;

public sealed class GetBankListQueryHandler : IRequestHandler<GetBankListQuery, Response<IReadOnlyList<BankListDto>>>
{
    private readonly IBankListRepository _repository;

    public GetBankListQueryHandler(IBankListRepository repository)
    {
        _repository = repository;
    }

    public async Task<Response<IReadOnlyList<BankListDto>>> Handle(GetBankListQuery request, CancellationToken cancellationToken)
    {
        // Nothing checks the result for null or emptiness, so an empty list is still reported as a
        // successful retrieval.
        var data = await _repository.GetBankListsAsync(cancellationToken);
        return new Response<IReadOnlyList<BankListDto>>(data, success: true, message: "Banks retrieved successfully");
    }
}
