/*
 * Deletes a role by id. It looks the role up and returns a not-found error when it is absent.
 * Otherwise it asks the repository to delete it, commits through the unit of work, logs the
 * outcome and returns a status 1 message.
 */
using Application.Abstractions.Data;
using Application.Abstractions.EntityRepositories.Users;
using Application.Abstractions.Messaging;
using ErrorOr;
using Microsoft.Extensions.Logging;
using SharedKernel;
using SharedKernel.Errors;

namespace Application.Handlers.Commands.Roles.DeleteRole;

internal sealed class DeleteRoleCommandHandler(
    IUserRespository roleRepository,
    IUnitOfWork unitOfWork,
    ILogger<DeleteRoleCommandHandler> logger) : ICommandHandler<DeleteRoleCommand, MessageClass>
{
    private readonly IUserRespository _roleRepository = roleRepository;
    private readonly IUnitOfWork _unitOfWork = unitOfWork;
    private readonly ILogger<DeleteRoleCommandHandler> _logger = logger;

    public async Task<ErrorOr<MessageClass>> Handle(DeleteRoleCommand command, CancellationToken cancellationToken)
    {
        // The cancellation token reaches only the save; the lookup and delete calls do not receive
        // it.
        var role = await _roleRepository.GetRoleByIdAsync(command.RoleId);
        if (role is null)
        {
            _logger.LogWarning("Role with ID {RoleId} not found for deletion.", command.RoleId);
            return Common.NotFound("Role", command.RoleId);
        }

        // The delete takes the id from the loaded role, so it runs only after the lookup has found
        // a role.
        await _roleRepository.DeleteRole(role.Id);

        await _unitOfWork.SaveChangesAsync(cancellationToken);

        _logger.LogInformation("Role with ID {RoleId} marked as deleted successfully.", command.RoleId);

        return new MessageClass
        {
            StatusId = 1,
            Message = "Role deleted successfully."
        };
    }
}
