using Application.Abstractions.Messaging;
using ErrorOr;
using SharedKernel;

namespace Application.Handlers.Commands.Permissions.CreatePermission;

/// <summary>
/// Command to create a new permission
/// </summary>
/// <param name="PermissionUrl">The URL associated with the permission</param>
/// <param name="PermissionName">The name identifying the permission</param>
/// <param name="SectionName">The section where the permission is categorized</param>
/// <param name="ParentPermissionCode">The parent permission code for hierarchical permission structure</param>
/// <param name="PermissionCode">The unique code identifying the permission</param>
/// <param name="MenuFileName">The file name for the menu item</param>
/// <param name="ImgClass">The CSS class for the permission icon</param>
/// <param name="SectionImgClass">The CSS class for the section icon</param>
/// <param name="PermissionOrder">The display order of the permission</param>
/// <param name="RoleId">The role associated with this permission</param>
public sealed record CreatePermissionsCommand(
    string PermissionUrl,
    string PermissionName,
    string SectionName,
    string ParentPermissionCode,
    string PermissionCode,
    string MenuFileName,
    string ImgClass,
    string SectionImgClass,
    int? PermissionOrder,
    string RoleId
    ) : ICommand<MessageClass>, IBaseCommand;
