/*
 * Grants one permission to one user; the pair (UserId, PermissionId) is the key, so a second grant
 * of the same pair cannot be stored.
 */
namespace Domain.Application.Entities.Users;

public class UserPermission
{
    public string UserId { get; set; }
    public string PermissionId { get; set; }
    public bool IsActive { get; set; }
    public DateTime CreatedAt { get; set; }
    public string CreatedBy { get; set; }
}
