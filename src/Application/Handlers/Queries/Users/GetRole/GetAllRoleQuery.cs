/*
 * Answers all Identity roles, wrapped as a successful Response.
 */
using Application.Helper;
using Microsoft.AspNetCore.Identity;

namespace Application.Handlers.Queries.Users.GetRole;

public sealed record GetAllRoleQuery() : IQuery<Response<IQueryable<IdentityRole>>>;

internal sealed class GetAllRoleQueryHandler(IUserRespository userRespository)
    : IQueryHandler<GetAllRoleQuery, Response<IQueryable<IdentityRole>>>
{
    /// <summary>
    /// The roles are not loaded here; the unexecuted query is returned and runs only when the
    /// caller enumerates it.
    /// </summary>
    public Task<ErrorOr<Response<IQueryable<IdentityRole>>>> Handle(GetAllRoleQuery query, CancellationToken cancellationToken) =>
        Task.FromResult<ErrorOr<Response<IQueryable<IdentityRole>>>>(
            new Response<IQueryable<IdentityRole>>(userRespository.GetRoles(), true, "Roles retrieved successfully"));
}
