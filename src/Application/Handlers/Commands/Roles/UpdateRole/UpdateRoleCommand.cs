/*
 * Asks to rename the role with the given id.
 */
namespace Application.Handlers.Commands.Roles.UpdateRole;

public sealed record UpdateRoleCommand(string RoleId, string RoleName) : ICommand<MessageClass>;
