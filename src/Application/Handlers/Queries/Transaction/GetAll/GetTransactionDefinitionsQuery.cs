/*
 * Asks for all transaction definitions, answered in a Response wrapper, not ErrorOr.
 */
using Application.Helper;
using Domain.External.Dtos.Transaction;
using MediatR;

namespace Application.Handlers.Queries.Transaction.GetAll;

public sealed record GetTransactionDefinitionsQuery() : IRequest<Response<IReadOnlyList<TransactionDefinitionDto>>>;
