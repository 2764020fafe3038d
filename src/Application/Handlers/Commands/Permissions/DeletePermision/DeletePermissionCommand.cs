using Application.Abstractions.Messaging;
using ErrorOr;
using SharedKernel;

namespace Application.Handlers.Commands.Permissions.DeletePermision;

/// <summary>
/// Defines the command for deleting an existing permission.
/// </summary>
/// <param name="permissionId">The unique identifier of the permission to delete.</param>
public sealed record DeletePermissionCommand(string permissionId) 
    : ICommand<MessageClass>, IBaseCommand;
