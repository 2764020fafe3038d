/*
 * Defines a query with no parameters for the list of element categories, and a handler that
 * fetches them from the repository and returns them in a response.
 */
using Application.Abstractions.EntityRepositories.Bank;
using Application.Helper;
using Domain.External.Dtos.Bank;
using MediatR;

namespace Application.Handlers.Queries.Bank;

public sealed record GetElementCategoryListQuery : IRequest<Response<IReadOnlyList<ElementCategoryListDto>>>;

public sealed class GetElementCategoryListQueryHandler : IRequestHandler<GetElementCategoryListQuery, Response<IReadOnlyList<ElementCategoryListDto>>>
{
    private readonly IElementCategoryRepository _repository;

    public GetElementCategoryListQueryHandler(IElementCategoryRepository repository) => _repository = repository;

    public async Task<Response<IReadOnlyList<ElementCategoryListDto>>> Handle(GetElementCategoryListQuery request, CancellationToken cancellationToken)
    {
        var data = await _repository.GetElementCategoryAsync(cancellationToken);
        // Success is hard-coded to true here, so an empty category list looks the same to callers
        // as a populated one.
        return new(data, true, "Banks Element Type retrieved successfully");
    }
}
