
/*
 * Command naming a role and the permission IDs for it.
 */
namespace Application.Handlers.Commands.Users.UpdateRolePermission
{
    public sealed record UpdateRolePermissionsCommand(
        string RoleId,
        List<string> PermissionIds
    ) : ICommand<MessageClass>
    {
    }
}
