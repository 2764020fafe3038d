using Application.Abstractions.Messaging;
using ErrorOr;
using SharedKernel;

namespace Application.Handlers.Commands.Permissions.ActivateDeactivatePermissions;

/// <summary>
/// Represents a command to activate or deactivate a permission in the system.
/// </summary>
/// <param name="IsActive">Indicates whether the permission should be activated (true) or deactivated (false).</param>
/// <param name="PermissionId">The unique identifier of the permission to be activated or deactivated.</param>
public sealed record ActivateDeactivatePermissionCommand(
    bool IsActive, 
    string PermissionId) : ICommand<MessageClass>, IBaseCommand;
