/*
 * Defines the command and query contracts for MediatR, where every answer is an ErrorOr so
 * handlers return errors as values instead of throwing.
 */
using MediatR;

namespace Application.Abstractions.Messaging;

/// <summary>
/// Marks a request that changes state.
/// </summary>
public interface IBaseCommand;

public interface ICommand<TResponse> : IRequest<ErrorOr<TResponse>>;

public interface IQuery<TResponse> : IRequest<ErrorOr<TResponse>>;

/// <summary>
/// The constraint ties a handler to a command whose declared response type matches the handler's.
/// </summary>
public interface ICommandHandler<in TCommand, TResponse> : IRequestHandler<TCommand, ErrorOr<TResponse>>
    where TCommand : ICommand<TResponse>;

public interface IQueryHandler<in TQuery, TResponse> : IRequestHandler<TQuery, ErrorOr<TResponse>>
    where TQuery : IQuery<TResponse>;
