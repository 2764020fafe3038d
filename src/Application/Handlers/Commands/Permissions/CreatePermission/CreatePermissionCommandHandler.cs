/*
 * Creates a permission under an existing role. The role is looked up first. If it is found, a new
 * Permission with a fresh Guid id is built from the command, added through the repository and
 * saved by the unit of work. A missing role returns a Role.NotFound error before anything is
 * written. Exceptions from the lookup, add or save are not caught here and reach the caller.
 */
using Application.Abstractions.Authorization;
using Application.Abstractions.Data;
using Application.Abstractions.EntityRepositories.Users;
using Application.Abstractions.Messaging;
using Domain.Application.Entities.Users;
using ErrorOr;
using Microsoft.Extensions.Logging;
using SharedKernel;

namespace Application.Handlers.Commands.Permissions.CreatePermission;

internal sealed class CreatePermissionCommandHandler : ICommandHandler<CreatePermissionsCommand, MessageClass>
{
   private readonly IPermissionRepository _permissionRepository;
    private readonly IUserRespository _userRespository;
    private readonly IUnitOfWork _unitOfWork;
    public CreatePermissionCommandHandler(
        IPermissionRepository permissionRepository,
        IUserPermissionRepository _userPermissionRepository,
        IUserRespository _userRespository,
        IUnitOfWork unitOfWork,
        ILogger<CreatePermissionCommandHandler> logger)
    {
        _permissionRepository = permissionRepository;
        this._userRespository = _userRespository;
        _unitOfWork = unitOfWork;
    }
    public async Task<ErrorOr<MessageClass>> Handle(CreatePermissionsCommand command, CancellationToken cancellationToken)
    {
        var roleExists = await _userRespository.GetRoleByIdAsync(command.RoleId);
        if (roleExists is null)
        {
            return Error.NotFound($"Role.NotFound", $"Role with Id '{command.RoleId}' was not found.");
        }

        // Every new permission starts active, with CreatedBy fixed to "System Admin" rather than
        // taken from the current user. Nothing here checks the code or parent code against
        // existing permissions.
        var permission = new Permission
        {
            PermissionId = Guid.NewGuid().ToString(),
            PermissionCode = command.PermissionCode,
            PermissionName = command.PermissionName,
            PermissionOrder = command.PermissionOrder,
            PermissionUrl = command.PermissionUrl,
            ParentPermissionCode = command.ParentPermissionCode,
            RoleId = command.RoleId,
            CreatedAt = DateTime.UtcNow,
            CreatedBy = "System Admin",
            IsActive = true
        };
        await _permissionRepository.AddAsync(permission, cancellationToken);

        //Persist
        await _unitOfWork.SaveChangesAsync(cancellationToken);


        // StatusId 1 signals success to the caller.
        return new MessageClass
        {
            StatusId = 1,
            Message = "Permission created successfully."
        };
    }
}
