/*
 * Asks to delete the role with the given id.
 */
namespace Application.Handlers.Commands.Roles.DeleteRole;

public sealed record DeleteRoleCommand(string RoleId) : ICommand<MessageClass>;
