/*
 * Updates a transaction definition. It reads the stored row by the request's TransID, builds a new
 * entity from the request's fields, and hands it to the repository's update. It returns false when
 * the update call gives back null and true otherwise.
 */
using Application.Abstractions.Authentication.Custom;
using Application.Abstractions.EntityRepositories.Transaction;
using Domain.Application.Entities.Reconciliation;
using MediatR;

namespace Application.Handlers.Queries.Transaction.Update;

public class UpdateTransactionDefinitionQueryHandler : IRequestHandler<UpdateTransactionDefinitionQuery, bool>
{
        private readonly ITransactionDefinitionRepository _repository;
        private readonly IUserContext _currentUser;

        public UpdateTransactionDefinitionQueryHandler(ITransactionDefinitionRepository repository,IUserContext currentUser)
        {
            _repository = repository;
            _currentUser = currentUser;
        }

        public async Task<bool> Handle(UpdateTransactionDefinitionQuery request, CancellationToken cancellationToken)
        {
            // If no row has this TransID, stored is null, so CreatedBy becomes null and CreatedAt
            // the type's default. The update call is still made.
            var stored = await _repository.GetByIdAsync(request.updaterequest.TransID);
            // Every field comes from the request except CreatedBy and CreatedAt, which keep the
            // stored creator and creation time.
            var transactionDefinition = new TransactionDefinition
            {
                TransID = request.updaterequest.TransID  ,
                Description = request.updaterequest.Description ,
                TypeCode = request.updaterequest.TypeCode,
                ElementCategoryID  = request.updaterequest.ElementCategoryID,
                CreatedBy = stored?.CreatedBy,
                CreatedAt = stored?.CreatedAt ?? default,
                IsActive =request.updaterequest.IsActive
               
            };

            // Neither repository call receives the cancellation token.
            var updateResult = await _repository.UpdateAsync(transactionDefinition);
            if (updateResult == null) return false;
            return true;
        }
    
}
