/*
 * Answers the transaction type list query by passing on the repository's list, which already
 * arrives as DTOs, inside a response marked successful.
 */
using Application.Abstractions.EntityRepositories.Transaction;
using Application.Helper;
using Domain.External.Dtos;
using Domain.External.Dtos.Transaction;
using MediatR;

namespace Application.Handlers.Queries.Transaction.List;
public sealed class GetTransactionTypeListQueryHandler
    : IRequestHandler<GetTransactionTypeListQuery, Response<IReadOnlyList<TranactionTypeDto>>>
{
    private readonly ITransactionTypeListRepository _repository;

    public GetTransactionTypeListQueryHandler(ITransactionTypeListRepository repository)
    {
        _repository = repository;
    }

    public async Task<Response<IReadOnlyList<TranactionTypeDto>>> Handle(
        GetTransactionTypeListQuery request,
        CancellationToken cancellationToken)
    {
        
        // Only this call receives the cancellation token; nothing else here can stop early.
        var definitions = await _repository.GetTransactionTypeListAsync(cancellationToken);
     
        // The flag is true even when the list is empty.
        return new Response<IReadOnlyList<TranactionTypeDto>>(
            definitions,
            true,
            "Transaction Type Type retrieved successfully");
    }
}
