using Application.Abstractions.Data;
using Application.Abstractions.EntityRepositories.Users;
using Application.Abstractions.Messaging;
using ErrorOr;
using Microsoft.Extensions.Logging;
using SharedKernel;
using SharedKernel.Errors;

namespace Application.Handlers.Commands.Roles.UpdateRole;

/// <summary>
/// Renames a role by id; returns a not-found error when the id matches no role, a conflict when
/// another role has the name, otherwise a status 1 message.
/// </summary>
internal sealed class UpdateRoleCommandHandler(
    IUserRespository roleRepository,
    IUnitOfWork unitOfWork,
    ILogger<UpdateRoleCommandHandler> logger) : ICommandHandler<UpdateRoleCommand, MessageClass>
{
    private readonly IUserRespository _roleRepository = roleRepository;
    private readonly IUnitOfWork _unitOfWork = unitOfWork;

    public async Task<ErrorOr<MessageClass>> Handle(UpdateRoleCommand command, CancellationToken cancellationToken)
    {
        var role = await _roleRepository.GetRoleByIdAsync(command.RoleId);
        if (role is null)
        {
            return Common.NotFound("Role", command.RoleId);
        }

        var existing = await _roleRepository.GetRoleByNameAsync(command.RoleName);
        if (existing is not null && existing.Id != role.Id)
        {
            return Common.Conflict("Role", $"A role with the name '{command.RoleName}' already exists.");
        }

        // The name is copied onto the loaded role before the repository call, so both sides hold
        // the new name.
        role.Name = command.RoleName;

        await _roleRepository.UpdateRole(role.Id, role.Name);

        // Nothing is persisted until this save.
        await _unitOfWork.SaveChangesAsync(cancellationToken);

        return new MessageClass { Message = "Role updated successfully.", StatusId = 1 };
    }
}
