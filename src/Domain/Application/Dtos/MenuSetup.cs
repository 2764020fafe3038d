/*
 * Holds the same menu fields as Permission, without RoleId or the audit and IsActive fields.
 */
namespace Domain.Application.Dtos;

/// <summary>
/// A permission as an entry of the menu.
/// </summary>
public class MenuSetup
{
    public string PermissionId { get; set; }
    public string PermissionCode { get; set; }
    public string PermissionName { get; set; }
    public string PermissionUrl { get; set; }
    public string ParentPermissionCode { get; set; }
    public string SectionName { get; set; }
    public string MenuFileName { get; set; }
    public string ImgClass { get; set; }
    public string SectionImgClass { get; set; }
    /// <summary>
    /// Nullable, so an entry may have no order set.
    /// </summary>
    public int? PermissionOrder { get; set; }
}
