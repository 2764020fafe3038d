/*
 * Answers a MediatR query for one transaction definition by looking it up through the repository
 * by the request's Id and copying the found entity's fields into a TransactionDefinitionDto.
 */
using Application.Abstractions.EntityRepositories.Transaction;
using Domain.External.Dtos.Transaction;
using MediatR;

namespace Application.Handlers.Queries.Transaction.GetById;

/// <summary>
/// Returns null rather than an error when no definition matches the Id.
/// </summary>
public class GetTransactionDefinitionByIdQueryHandler : IRequestHandler<GetTransactionDefinitionByIdQuery, TransactionDefinitionDto>
{
    private readonly ITransactionDefinitionRepository _repository;

    public GetTransactionDefinitionByIdQueryHandler(ITransactionDefinitionRepository repository)
    {
        _repository = repository;
    }

    public async Task<TransactionDefinitionDto?> Handle(GetTransactionDefinitionByIdQuery request, CancellationToken cancellationToken)
    {
        // The repository is the only data source, and the lookup key is the request's Id and
        // nothing else.
        var transactionDefinition = await _repository.GetByIdAsync(request.Id);
        if (transactionDefinition == null) return null;
        // The DTO gets exactly seven fields, one for one, so a field added to the entity stays at
        // its default here until it is copied too.
        return new TransactionDefinitionDto
        {
            TransID = transactionDefinition.TransID,
            Description = transactionDefinition.Description,
            TypeCode = transactionDefinition.TypeCode,
            ElementCategoryID = transactionDefinition.ElementCategoryID,
            CreatedBy = transactionDefinition.CreatedBy,
            CreatedAt = transactionDefinition.CreatedAt,
            IsActive = transactionDefinition.IsActive,
        };
    }
}
