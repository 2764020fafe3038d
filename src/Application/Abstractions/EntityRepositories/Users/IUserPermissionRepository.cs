/*
 * Adds user–permission grants in bulk, with an optional cancellation token.
 */
using Domain.Application.Entities.Users;

namespace Application.Abstractions.EntityRepositories.Users;

public interface IUserPermissionRepository
{
    Task AddRangeAsync(List<UserPermission> userPermissions, CancellationToken cancellationToken = default);
}
