/*
 * Asks to create a role with the given name.
 */
namespace Application.Handlers.Commands.Roles.CreateRole;

public sealed record CreateRoleCommand(string Name) : ICommand<MessageClass>;
