/*
 * Carries an update DTO for a transaction definition and answers a bool.
 */
using Domain.External.Dtos.Transaction;
using MediatR;

namespace Application.Handlers.Queries.Transaction.Update;

public sealed record UpdateTransactionDefinitionQuery(UpdateTransactionDefinitionDto updaterequest) : IRequest<bool>;
