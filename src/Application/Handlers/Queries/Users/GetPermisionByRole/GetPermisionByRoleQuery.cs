/*
 * Answers the menu entries of a role, wrapped as a successful Response.
 */
using Application.Abstractions.Authorization;
using Application.Helper;
using Domain.Application.Dtos;

namespace Application.Handlers.Queries.Users.GetPermisionByRole;

public sealed record GetPermisionByRoleQuery(string RoleId) : IQuery<Response<List<MenuSetup>>>;

internal sealed class GetPermisionByRoleQueryHandler(IPermissionRepository permissionRepository)
    : IQueryHandler<GetPermisionByRoleQuery, Response<List<MenuSetup>>>
{
    public async Task<ErrorOr<Response<List<MenuSetup>>>> Handle(GetPermisionByRoleQuery query, CancellationToken cancellationToken)
    {
        // Whatever list the repository returns, including an empty one, is reported as success; an
        // unknown role id is not treated as an error.
        var permissions = await permissionRepository.GetPermissionsByRoleIdAsync(query.RoleId);
        return new Response<List<MenuSetup>>(permissions, true, "Role permissions retrieved successfully");
    }
}
