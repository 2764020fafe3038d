/*
 * A paged user-profile query; PageNumber defaults to 1 and PageSize to 20 when the caller sets
 * neither.
 */
using Application.Abstractions.Messaging;
using Application.Helper;
using Domain.Models;
using ErrorOr;

namespace Application.Handlers.Queries.Users.GetAllUser;

public sealed class GetAllUserQuery : IQuery<Response<IQueryable<UserProfile>>>
{
    public int PageNumber { get; init; } = 1;
    public int PageSize { get; init; } = 20;
}
