/*
 * Creates a transaction definition from the request's CreateRequest fields and stamps it with the
 * current user's id and the UTC time. It then saves the definition through the repository and
 * returns the new TransID as a string inside a MessageClass.
 */
using System.ComponentModel.DataAnnotations;
using SharedKernel;
using MediatR;

using Domain.Application.Entities.Reconciliation;
using Application.Abstractions.EntityRepositories.Transaction;
using Application.Abstractions.Authentication.Custom;

namespace Application.Handlers.Queries.Transaction.Create;

public class CreateTransactionDefinitionQueryHandler : IRequestHandler<CreateTransactionDefinitionQuery, MessageClass<string>>
{
    private readonly ITransactionDefinitionRepository _repository;
    private readonly IUserContext _currentUser;

    public CreateTransactionDefinitionQueryHandler(
        ITransactionDefinitionRepository repository,
        IUserContext currentUser)
    {
        _repository = repository;
        _currentUser = currentUser;
    }
    public async Task<MessageClass<string>> Handle(CreateTransactionDefinitionQuery request, CancellationToken cancellationToken)
    {
        var userId = _currentUser.UserId;
        var entity = new TransactionDefinition
        {
            TransID = 0,
            Description = request.CreateRequest.Description,
            TypeCode = request.CreateRequest.TypeCode,
            ElementCategoryID= request.CreateRequest.ElementCategoryID, 
            CreatedBy = userId.ToString(),
            CreatedAt = DateTime.UtcNow,
             IsActive = request.CreateRequest.IsActive
        };
        var result = await _repository.CreateAsync(entity);
        // The only return path reports StatusId 200, and a failing CreateAsync throws out of this
        // method instead of producing another status.
        return new MessageClass<string>() { StatusId = 200, Message = "Transaction definition created successfully.", Data= result.TransID.ToString()    };
    }

}
