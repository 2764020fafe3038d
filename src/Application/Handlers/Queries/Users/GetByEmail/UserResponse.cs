/*
 * Holds the four user fields returned by the e-mail lookup; each starts as an empty string rather
 * than null.
 */
namespace Application.Handlers.Queries.Users.GetByEmail;
public sealed record UserResponse
{
    public string Id { get; init; } = string.Empty;
    public string Email { get; init; } = string.Empty;
    public string FirstName { get; init; } = string.Empty;
    public string LastName { get; init; } = string.Empty;
}
