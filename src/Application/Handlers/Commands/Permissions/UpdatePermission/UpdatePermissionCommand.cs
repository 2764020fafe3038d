/*
 * Carries every editable permission field plus the role it belongs to; it is also marked
 * IBaseCommand, as a request that changes state.
 */
namespace Application.Handlers.Commands.Permissions.UpdatePermission;

public sealed record UpdatePermissionCommand(
    string PermissionId,
    string PermissionUrl,
    string PermissionName,
    string SectionName,
    string ParentPermissionCode,
    string PermissionCode,
    string MenuFileName,
    string ImgClass,
    string SectionImgClass,
    int? PermissionOrder,
    string RoleId) : ICommand<MessageClass>, IBaseCommand;
