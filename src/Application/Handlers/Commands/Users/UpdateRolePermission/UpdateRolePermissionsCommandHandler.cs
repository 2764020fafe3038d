/*
 * Replaces the permission set for a role. It checks that the id exists, removes the current role
 * permissions, then adds one active UserPermission per distinct requested permission id and saves.
 * Each failing step returns an ErrorOr error before any new rows are added.
 */
using Application.Abstractions.Authorization;
using Application.Abstractions.Data;
using Application.Abstractions.EntityRepositories.Users;
using Application.Abstractions.Messaging;
using Domain.Application.Entities.Users;
using Microsoft.Extensions.Logging;
using SharedKernel;

namespace Application.Handlers.Commands.Users.UpdateRolePermission;

internal sealed class UpdateRolePermissionsCommandHandler(
    IPermissionRepository permissionRepository,
    IUserPermissionRepository _userPermissionRepository,
    IUserRespository _userRespository,
    IUnitOfWork unitOfWork,
    ILogger<UpdateRolePermissionsCommandHandler> logger)
    : ICommandHandler<UpdateRolePermissionsCommand, MessageClass>
{
    public async Task<ErrorOr<MessageClass>> Handle(
        UpdateRolePermissionsCommand command,
        CancellationToken cancellationToken)
    {
        // 1. Validate RoleId
        var role = await _userRespository.GetByIdAsync(command.RoleId, cancellationToken);
        // The id is looked up through the user repository; a miss returns NotFound and nothing is
        // removed.
        if (role is null)
            return Error.NotFound("Role.NotFound", "Role was not found");

        // 2. Remove existing permissions
        var deletionResult = permissionRepository.RemoveExistRolePermissionAsync(command.RoleId);
        // Removal reports a boolean synchronously; false stops the handler before any new rows are
        // added.
        if (!deletionResult) // check failed only
        {
            return Error.Failure(
                "RolePermission.RemoveFailed",
                "Failed to remove existing role permissions");
        }

        // 3. Add new permissions
        var rolePermissions = command.PermissionIds
           .Distinct()
           .Select(permissionId => new UserPermission
           {
               UserId = command.RoleId,
               PermissionId = permissionId,
               IsActive = true,
               CreatedAt = DateTime.UtcNow,
               CreatedBy = "System Admin"
           }).ToList();

        // Distinct drops repeated ids, so [3, 3, 5] yields two rows; an empty list leaves the role
        // with no new permissions.
        await _userPermissionRepository.AddRangeAsync(rolePermissions, cancellationToken);
        await unitOfWork.SaveChangesAsync(cancellationToken);

        return new MessageClass { StatusId = 1, Message = "Role permissions updated successfully." };
    }
}
