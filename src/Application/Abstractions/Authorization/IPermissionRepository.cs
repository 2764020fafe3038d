/*
 * Reads and edits permissions, the menu entries they form for a user or a role, and the roles a
 * user holds.
 */
using Domain.Application.Dtos;
using Domain.Application.Entities.Users;
using Microsoft.AspNetCore.Identity;

namespace Application.Abstractions.Authorization;

/// <summary>
/// The roles found for one user, as the Identity role records themselves.
/// </summary>
public sealed record UserRolesResponse(List<IdentityRole> Roles);

public interface IPermissionRepository
{
    Task<Permission> GetByIdAsync(string permissionId, CancellationToken cancellationToken = default);
    Task AddAsync(Permission permission, CancellationToken cancellationToken = default);
    Task UpdateAsync(Permission permission, CancellationToken cancellationToken = default);
    Task DeleteAsync(Permission permission, CancellationToken cancellationToken = default);

    /// <summary>
    /// Removes the permissions granted to the given id; true once they are gone.
    /// </summary>
    bool RemoveExistRolePermissionAsync(string id);

    /// <summary>
    /// Both lookups answer permissions already shaped as menu entries rather than as Permission
    /// entities.
    /// </summary>
    Task<List<MenuSetup>> GetPermissionsByUserIdAsync(string userId);
    Task<List<MenuSetup>> GetPermissionsByRoleIdAsync(string roleId);
    Task<UserRolesResponse> GetRolesForUserAsync(string userId);
}
