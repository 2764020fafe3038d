/*
 * Deletes a permission by id: it is fetched, removed through the repository, and the change is
 * persisted through the unit of work's PersistChangesAsync. A missing id is logged as a warning
 * and returns a not-found error. Any exception is logged as critical and returned as a database
 * error carrying the exception text, so the handler yields an ErrorOr value instead of throwing.
 */
using Application.Abstractions.Authentication.Custom;
using Application.Abstractions.Authorization;
using Application.Abstractions.Data;
using Application.Abstractions.Messaging;
using Domain.Application.Entities.Users;
using ErrorOr;
using Microsoft.Extensions.Logging;
using SharedKernel;

namespace Application.Handlers.Commands.Permissions.DeletePermision;

internal sealed class DeletePermissionCommandHandler : ICommandHandler<DeletePermissionCommand, MessageClass>
{
    private readonly IPermissionRepository _permissionRepository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly ILogger _logger;
    public DeletePermissionCommandHandler(
        IPermissionRepository permissionRepository,
        IUnitOfWork unitOfWork,
        ILogger<DeletePermissionCommandHandler> logger)
    {
        _permissionRepository = permissionRepository;
        _unitOfWork = unitOfWork;
        _logger = logger;
    }
    public async Task<ErrorOr<MessageClass>> Handle(DeletePermissionCommand command, CancellationToken cancellationToken)
    {
        try
        {
            Permission? existingPermission = await _permissionRepository
                .GetByIdAsync(command.permissionId, cancellationToken);

            // Checking for null first keeps DeleteAsync from being called with no entity to
            // remove.
            if (existingPermission is null)
            {
                _logger.LogWarning("Permission with ID {PermissionId} not found.", command.permissionId);
                return Errors.Common.NotFound("Permission", command.permissionId);
            }

            await _permissionRepository.DeleteAsync(existingPermission, cancellationToken);
            await _unitOfWork.PersistChangesAsync(true, false, false, cancellationToken);

            _logger.LogInformation("Permission with ID {PermissionId} deleted successfully.", command.permissionId);

            // This is the same success shape as the other permission commands: StatusId 1 with a
            // message.
            return new MessageClass
            {
                Message = "Permission deleted successfully.",
                StatusId = 1
            };
        }
        catch (Exception ex)
        {
            // The logged id matches the one in the returned error, so the log entry and the
            // response can be tied together.
            _logger.LogCritical(ex, "Error deleting permission with ID {PermissionId}.", command.permissionId);

            return Errors.Infrastructure.DatabaseError(
                $"Failed to delete permission with ID {command.permissionId}",
                ex.ToString());
        }
    }
}
