/*
 * Holds a user's roles, enabled date and email address.
 */
namespace Application.Models.UserDto;

public class ApplicationUserDto
{
    public List<string> Role { get; set; }
    public DateTime EnabledDate { get; set; }
    public string EmailAddress { get; set; }
}
