/*
 * Asks for one transaction definition by its integer id.
 */
using Domain.External.Dtos.Transaction;
using MediatR;

namespace Application.Handlers.Queries.Transaction.GetById;

public sealed record GetTransactionDefinitionByIdQuery(int Id) : IRequest<TransactionDefinitionDto>;
