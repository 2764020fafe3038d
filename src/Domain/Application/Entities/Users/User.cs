/*
 * Extends the Identity user with names, verification state, password and lock flags, and a
 * username change limit. Because ApplicationDbContext is built on IdentityDbContext of this type,
 * these fields are stored in the Identity user table.
 */
using Microsoft.AspNetCore.Identity;

namespace Domain.Application.Entities.Users;

public class User : IdentityUser
{
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public DateTime CreatedAt { get; set; }
    public string VerificationToken { get; set; }
    public DateTime? Verified { get; set; }
    public bool PasswordExpired { get; set; }
    public bool MustChangePassword { get; set; }
    public bool IsDeleted { get; set; }
    public bool IsLocked { get; set; }
    public int UserNameChangeLimit { get; set; }
}
