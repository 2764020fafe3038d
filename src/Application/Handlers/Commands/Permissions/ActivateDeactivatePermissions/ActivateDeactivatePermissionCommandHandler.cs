/*
 * Toggles a permission's active flag. The permission is loaded by id, its IsActive is set from the
 * command, and then it is updated and saved through the unit of work. A missing id gives a
 * not-found error. Any exception thrown along the way is logged as critical and turned into a
 * database error, so callers get an ErrorOr result rather than an exception.
 */
using Application.Abstractions.Authentication.Custom;
using Application.Abstractions.Authorization;
using Application.Abstractions.Data;
using Application.Abstractions.Messaging;
using Domain.Application.Entities.Users;
using ErrorOr;
using Microsoft.Extensions.Logging;
using SharedKernel;

namespace Application.Handlers.Commands.Permissions.ActivateDeactivatePermissions;

internal sealed class ActivateDeactivatePermissionCommandHandler : ICommandHandler<ActivateDeactivatePermissionCommand,MessageClass>
{
    private readonly IPermissionRepository _permissionRepository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly ILogger<ActivateDeactivatePermissionCommandHandler> _logger;
    public ActivateDeactivatePermissionCommandHandler(IPermissionRepository permissionRepository, IUnitOfWork unitOfWork, ILogger<ActivateDeactivatePermissionCommandHandler> logger)
    {
        _permissionRepository = permissionRepository;
        _unitOfWork = unitOfWork;
        _logger = logger;
    }
    public async Task<ErrorOr<MessageClass>> Handle(ActivateDeactivatePermissionCommand command, CancellationToken cancellationToken)
    {
        try
        {
            var existingPermission = await _permissionRepository.GetByIdAsync(command.PermissionId, cancellationToken);
            if (existingPermission is null)
            {
                _logger.LogWarning("Permission with ID {Id} not found for update.", command.PermissionId);
                return Errors.Common.NotFound("Permission", command.PermissionId);
            }
            // The value is written even when it already matches, so deactivating an inactive
            // permission still succeeds and saves.
            existingPermission.IsActive = command.IsActive;

            await _permissionRepository.UpdateAsync(existingPermission, cancellationToken);
            await _unitOfWork.SaveChangesAsync(cancellationToken);

            _logger.LogInformation("Permission with ID {Id} updated successfully.", command.PermissionId);

            // StatusId 1 marks success, and the MessageClass converts implicitly to the ErrorOr
            // result.
            return new MessageClass
            {
                Message = "Permission updated successfully.",
                StatusId = 1
            };
        }
        catch (Exception ex)
        {
            _logger.LogCritical(ex, "Error updating permission with ID {Id}.", command.PermissionId);

            // The full exception text, including its stack trace, goes into the error's detail.
            return Errors.Infrastructure.DatabaseError(
                $"Failed to update permission with ID {command.PermissionId}",
                ex.ToString());
        }
    }
}
