/*
 * A parameterless MediatR request whose answer is a response wrapping the transaction type DTO
 * list.
 */
using Application.Helper;
using Domain.External.Dtos;
using Domain.External.Dtos.Transaction;
using MediatR;

namespace Application.Handlers.Queries.Transaction.List;

public sealed record GetTransactionTypeListQuery() : IRequest<Response<IReadOnlyList<TranactionTypeDto>>>;
