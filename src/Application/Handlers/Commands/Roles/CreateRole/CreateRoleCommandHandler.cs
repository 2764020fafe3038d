/*
 * Creates a role by name after checking that no role already holds that name. It commits through
 * the unit of work and returns a status 1 message.
 */
using Application.Abstractions.Data;
using Application.Abstractions.EntityRepositories.Users;
using Application.Abstractions.Messaging;
using ErrorOr;
using Microsoft.Extensions.Logging;
using SharedKernel;

namespace Application.Handlers.Commands.Roles.CreateRole;

internal sealed class CreateRoleCommandHandler(
    IUserRespository roleRepository,
    IUnitOfWork unitOfWork,
    ILogger<CreateRoleCommandHandler> logger
    ) : ICommandHandler<CreateRoleCommand, MessageClass>
{
    private readonly IUserRespository _roleRepository = roleRepository;
    private readonly IUnitOfWork _unitOfWork = unitOfWork;

    public async Task<ErrorOr<MessageClass>> Handle(CreateRoleCommand command, CancellationToken cancellationToken)
    {
        // The name lookup and the create call take no cancellation token; only the save below
        // observes it.
        var existing = await _roleRepository.GetRoleByNameAsync(command.Name);

        if (existing is not null)
        {
            // A duplicate name stops here with a Conflict error, before anything is created or
            // saved.
            return ErrorOr.Error.Conflict(
            code: "Role.Conflict",
            description: $"A role with the name '{command.Name}' already exists.");
        }

        await _roleRepository.CreateRole(command.Name);

        await _unitOfWork.SaveChangesAsync(cancellationToken);

        return new MessageClass { StatusId = 1, Message = "Role created successfully." };
    }
}
