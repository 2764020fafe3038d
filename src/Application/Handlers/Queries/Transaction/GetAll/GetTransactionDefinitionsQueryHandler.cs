/*
 * Answers the query for all transaction definitions by loading them from the repository and
 * copying seven fields of each entity into a DTO, then wrapping the list in a success response.
 */
using Application.Abstractions.EntityRepositories.Transaction;
using Application.Helper;
using Domain.External.Dtos.Transaction;
using MediatR;

namespace Application.Handlers.Queries.Transaction.GetAll;

public class GetTransactionDefinitionsQueryHandler : IRequestHandler<GetTransactionDefinitionsQuery, Response<IReadOnlyList<TransactionDefinitionDto>>>
{
    private readonly ITransactionDefinitionRepository _repository;

    public GetTransactionDefinitionsQueryHandler(ITransactionDefinitionRepository repository)
    {
        _repository = repository;
    }

    public async Task<Response<IReadOnlyList<TransactionDefinitionDto>>> Handle(GetTransactionDefinitionsQuery request, CancellationToken cancellationToken)
    {
      
        // GetAllAsync takes no arguments, so the request's cancellation token is not passed on.
        var transactionDefinitions = await _repository.GetAllAsync();
        var entityTypesDto = transactionDefinitions.Select(x => new TransactionDefinitionDto
            {
                TransID = x.TransID,
                Description = x.Description,
                TypeCode = x.TypeCode,
                ElementCategoryID = x.ElementCategoryID,
                CreatedBy = x.CreatedBy,
                CreatedAt = x.CreatedAt,
                IsActive = x.IsActive
            }).ToList();

        // The success flag is true whenever the load does not throw, so an empty list comes back
        // as success with the same message.
        return new Response<IReadOnlyList<TransactionDefinitionDto>>(
            entityTypesDto,
            true,
            "Transaction definitions retrieved successfully");
    }
}
