/*
 * Replaces a stored permission record with the values carried in an update command, keeping the
 * stored IsActive flag and creation audit. The handler reads the existing row by id, builds a
 * replacement entity, stages it through the repository's update and commits through the unit of
 * work. Success, not-found and any thrown failure all come back as an ErrorOr result instead of an
 * exception.
 */
using Application.Abstractions.Authorization;
using Application.Abstractions.Data;
using Application.Abstractions.Messaging;
using Domain.Application.Entities.Users;
using ErrorOr;
using Microsoft.Extensions.Logging;
using SharedKernel;
using SharedKernel.Errors;

namespace Application.Handlers.Commands.Permissions.UpdatePermission;

internal sealed class UpdatePermissionCommandHandler(
    IPermissionRepository permissionRepository,
    IUnitOfWork unitOfWork,
    ILogger<UpdatePermissionCommandHandler> logger
    ) : ICommandHandler<UpdatePermissionCommand, MessageClass>
{
    private readonly IPermissionRepository _permissionRepository = permissionRepository;
    private readonly IUnitOfWork _unitOfWork = unitOfWork;
    private readonly ILogger<UpdatePermissionCommandHandler> _logger = logger;


    /// <summary>
    /// The result is either a status 1 message, a not-found error, or a database error built from
    /// whatever exception occurred.
    /// </summary>
    public async Task<ErrorOr<MessageClass>> Handle(UpdatePermissionCommand command, CancellationToken cancellationToken)
    {
        try
        {
            // The lookup sits inside the try, so a failing read also ends in the database error
            // returned by the catch.
            var existingEntity = await _permissionRepository.GetByIdAsync(command.PermissionId, cancellationToken);
            if (existingEntity == null)
            {
                _logger.LogWarning("Permission with ID {Id} not found for update.", command.PermissionId);


                // No update or save runs on this path.
                return Common.NotFound("Permission", command.PermissionId);

            }

            // A new entity is built from the command; every field, including RoleId and
            // PermissionOrder, takes the command's value, except IsActive and the creation audit,
            // which keep the stored values.
            var permission = new Permission
            {
                PermissionId = command.PermissionId,
                PermissionUrl = command.PermissionUrl,
                PermissionName = command.PermissionName,
                SectionName = command.SectionName,
                ParentPermissionCode = command.ParentPermissionCode,
                PermissionCode = command.PermissionCode,
                MenuFileName = command.MenuFileName,
                ImgClass = command.ImgClass,
                SectionImgClass = command.SectionImgClass,
                PermissionOrder = command.PermissionOrder,
                RoleId = command.RoleId,
                IsActive = existingEntity.IsActive,
                CreatedAt = existingEntity.CreatedAt,
                CreatedBy = existingEntity.CreatedBy
            };


            // The update only stages the replacement entity; nothing reaches storage until the
            // save below. If the save throws, the catch reports the failure.
            await _permissionRepository.UpdateAsync(permission, cancellationToken);

            
            await _unitOfWork.SaveChangesAsync(cancellationToken);

            _logger.LogInformation("Permission with ID {Id} updated successfully.", command.PermissionId);


            // A StatusId of 1 marks success, the same value the role handlers return.
            return new MessageClass { Message = "Permission updated successfully.", StatusId = 1 };
        }
        catch (Exception ex)
        {
            // Every exception lands here, a cancellation included. The caller gets an error value
            // whose detail is the full exception text, never a throw.
            _logger.LogCritical(ex, "Error updating permission with ID {Id}.", command.PermissionId);
            return Infrastructure.DatabaseError("Failed to update permission with ID " + command.PermissionId, ex.ToString());
        }
    }
}
