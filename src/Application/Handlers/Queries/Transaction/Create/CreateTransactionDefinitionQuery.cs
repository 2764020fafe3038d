/*
 * Carries a transaction definition payload as a MediatR request whose handler answers with a
 * string message.
 */
using Domain.External.Dtos.Transaction;
using MediatR;

namespace Application.Handlers.Queries.Transaction.Create;

public sealed record CreateTransactionDefinitionQuery(CreateTransactionDefinitionDto CreateRequest)
    : IRequest<MessageClass<string>>;
